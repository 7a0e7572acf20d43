/*
 * An operation inspector with an XSD file path and a handler for validation errors.
 */
namespace Weltetra.WSFramework.Interface
{
    public interface IWcfXsdValidationOperationInspector : IWcfOperationInspector
    {
        string XsdFile { get; set; }

        IXsdValidationErrorHandler ValidationErrorHandler { get; set; }
    }
}
