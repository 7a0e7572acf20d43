/*
 * The historical select mode: current business records (0) or all business records (1).
 */
namespace Weltetra.WSFramework.Interface
{
    public enum SelectHistoricalModeEnum
    {
        BusinessCurrent = 0,
        BusinessAll = 1
    }
}
