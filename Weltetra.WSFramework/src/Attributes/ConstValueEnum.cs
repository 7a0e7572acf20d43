namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Constant value type
    /// </summary>
    public enum ConstValueEnum
    {
        /// <summary>
        /// Represents string constant value
        /// </summary>
        StringValue = 0,

        /// <summary>
        /// Represents integer constant value
        /// </summary>
        IntValue = 1,

        /// <summary>
        /// Represents boolean constant value
        /// </summary>
        BoolValue = 2,

        /// <summary>
        /// Represents constant value not used
        /// </summary>
        NotUsed = 3
    }
}
