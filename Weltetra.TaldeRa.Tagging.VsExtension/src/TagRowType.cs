namespace Weltetra.TaldeRa.Tagging.VsExtension
{
    /// <summary>
    /// Row kind of a tag; a multirow tag has a start and an end row.
    /// </summary>
    public enum TagRowType
    {
        /// <summary> Single tag on a single row.</summary>
        SingleRow,
        /// <summary> Start of a tag that spans multiple rows.</summary>
        MultiRowStart,
        /// <summary> End of the multi row tag.</summary>
        MultiRowEnd
    }
}
