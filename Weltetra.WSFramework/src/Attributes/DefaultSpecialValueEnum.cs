/*
 * Special defaults a DefaultAttribute can name instead of a literal value.
 */
namespace Weltetra.WSFramework.Attributes
{
    public enum DefaultSpecialValueEnum
    {
        None = 0,
        CurrentUser = 1,
        CurrentDate = 2
    }
}
