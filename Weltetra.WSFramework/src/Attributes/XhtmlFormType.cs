/*
 * Form rendering modes: read-only, or editable with or without JavaScript.
 */
namespace Weltetra.WSFramework.Attributes
{
    public enum XhtmlFormType
    {
        ReadOnly = 0,
        ReadWriteNoJS = 1,
        ReadWriteJS = 2
    }
}
