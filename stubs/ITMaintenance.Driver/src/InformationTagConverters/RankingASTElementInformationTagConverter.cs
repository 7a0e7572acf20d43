// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using ITMaintenance.Driver.InformationTags;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver.InformationTagConverters
{
    /// <summary>
    /// Converter of <see cref="RankingASTElementInformationTag"/>.
    /// </summary>
    public class RankingASTElementInformationTagConverter : ASTElementInformationTagConverter
    {
        protected override AbstractInformationTag CreateClientSideInformationTag(InformationTag serverInformationTag)
        {
            return new RankingASTElementInformationTag();
        }
    }
}
