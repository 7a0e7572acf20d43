/*
 * Tag-profile service contract: fetch a profile, search profiles by page, list line comment
 * formats. XmlSerializerFormat makes WCF use XmlSerializer, faults included, so the DTOs' Xml
 * attributes apply.
 */
using System.ServiceModel;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [ServiceContract(Namespace = "http://services.example/TaldeRa/TagAdm/ITagProfileWcfSvc")]
    [XmlSerializerFormat(SupportFaults = true)]
    public interface ITagProfileWcfSvc
    {
        [OperationContract]
        GetTagProfileResponse GetTagProfile(GetTagProfileRequest  Req);

        [OperationContract]
        SearchTagProfileResponse SearchTagProfile(SearchTagProfileRequest Req);
        [OperationContract]
        GetLineCommentFormatsResponse GetLineCommentFormats(GetLineCommentFormatsRequest req);
    }
}
