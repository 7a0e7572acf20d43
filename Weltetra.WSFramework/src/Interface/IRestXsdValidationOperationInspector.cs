namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Xsd validation operation inspector.
    /// It is able to output input and output message into html.
    /// </summary>
    public interface IRestXsdValidationOperationInspector : IRestOperationInspector
    {
        /// <summary>
        /// Path of the schema used to validate messages.
        /// </summary>
        string XsdFile { get; set; }

        IXsdValidationErrorHandler ValidationErrorHandler { get; set; }
    }
}
