// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
namespace ITMaintenance.Driver.Anchoring.Selectors
{
    /// <summary>
    /// Selects a range of characters of the target element's text; StartIndex inclusive, EndIndex exclusive.
    /// </summary>
    public class TextualContextSelector : AbstractSelector
    {
        /// <summary>
        /// RDF type of the selector.
        /// </summary>
        public const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#TextualContextSelector";

        public override string Type
        {
            get { return RDFType; }
        }

        /// <summary>
        /// Gets or sets the start of the range.
        /// </summary>
        public int StartIndex { get; set; }

        /// <summary>
        /// Gets or sets the end of the range.
        /// </summary>
        public int EndIndex { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as TextualContextSelector;
            return other != null && other.GetType() == GetType() && other.StartIndex == StartIndex && other.EndIndex == EndIndex;
        }

        public override int GetHashCode()
        {
            return StartIndex * 31 + EndIndex;
        }
    }
}
