// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
namespace ITMaintenance.Driver.Anchoring.Selectors
{
    /// <summary>
    /// Selects a part of a tag's target element.
    /// </summary>
    public abstract class AbstractSelector
    {
        /// <summary>
        /// Gets the RDF type of the selector.
        /// </summary>
        public abstract string Type { get; }
    }
}
