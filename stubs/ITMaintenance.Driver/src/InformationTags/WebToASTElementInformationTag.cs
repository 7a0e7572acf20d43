// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
namespace ITMaintenance.Driver.InformationTags
{
    /// <summary>
    /// Tag linking an AST element to the web page its code was copied from.
    /// </summary>
    public class WebToASTElementInformationTag : ASTElementInformationTag
    {
        /// <summary>
        /// RDF type of web-to-AST tags.
        /// </summary>
        public new const string RDFType = "http://taldera.dordelix.stuba.sk/ITM/core#WebToASTElementInformationTag";

        /// <summary>
        /// RDF type of the body.
        /// </summary>
        public const string RDFBodyType = "http://taldera.dordelix.stuba.sk/ITM/core#WebToASTElementInformationTagBody";

        /// <summary>
        /// RDF attribute holding the web page address.
        /// </summary>
        public const string RDFWebpage = "http://taldera.dordelix.stuba.sk/ITM/core#WebpageAttribute";

        public WebToASTElementInformationTag()
        {
            Type = NamespaceResolver.ApplyNamespace(RDFType);
        }

        /// <summary>
        /// Gets or sets the address of the web page.
        /// </summary>
        public string Webpage { get; set; }
    }
}
