/*
 * Log entry kinds for a call: incoming (0), outgoing (1) or fault (2).
 */
namespace Weltetra.WSFramework.Interface
{
    public enum WSLogOperationTypeEnum
    {
        In = 0,
        Out = 1,
        Fault = 2
    }
}
