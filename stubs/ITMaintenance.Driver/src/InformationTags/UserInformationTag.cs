// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
namespace ITMaintenance.Driver.InformationTags
{
    /// <summary>
    /// Tag a user put on an AST element.
    /// </summary>
    public class UserInformationTag : ASTElementInformationTag
    {
        /// <summary>
        /// RDF type of user tags.
        /// </summary>
        public new const string RDFType = "http://taldera.dordelix.stuba.sk/TagAdm/UserTags/type#UserASTElementInformationTag";

        public UserInformationTag()
        {
            Type = NamespaceResolver.ApplyNamespace(RDFType);
        }
    }
}
