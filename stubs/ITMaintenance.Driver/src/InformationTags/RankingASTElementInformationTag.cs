// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
namespace ITMaintenance.Driver.InformationTags
{
    /// <summary>
    /// Tag that ranks an AST element.
    /// </summary>
    public class RankingASTElementInformationTag : ASTElementInformationTag
    {
        /// <summary>
        /// RDF type of ranking tags.
        /// </summary>
        public new const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#RankingASTElementInformationTag";

        public RankingASTElementInformationTag()
        {
            Type = NamespaceResolver.ApplyNamespace(RDFType);
        }
    }
}
