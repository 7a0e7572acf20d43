namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Where a point lies relative to a tag comment; NotInTagComment covers anywhere outside one.
    /// </summary>
    public enum InTagCommentPosition
    {
        /// <summary> Out of tag comment.</summary>
        NotInTagComment,

        /// <summary> Tag comment in the beginning of a tag.</summary>
        AtBeginning,

        /// <summary> Tag comment in the type of a tag.</summary>
        AtTagType,

        /// <summary> Text in the tag comment.</summary>
        InText,

        /// <summary>
        /// Comment in a tag attribute value.
        /// </summary>
        InAttributeValue
    }
}
