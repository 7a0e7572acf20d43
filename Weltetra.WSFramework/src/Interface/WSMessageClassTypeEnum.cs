namespace Weltetra.WSFramework.Interface
{
    public enum WSMessageClassTypeEnum
    { 
        /// <summary>
        /// Numbering starts at 1, so the default value 0 has no name.
        /// </summary>
        InfrastructureError=1,
        ApplicationError=2,
        Message=3,
        /// <summary>
        /// Message class whose kind is not known; its messages are not registered.
        /// </summary>
        Unknown=4,
    }
}
