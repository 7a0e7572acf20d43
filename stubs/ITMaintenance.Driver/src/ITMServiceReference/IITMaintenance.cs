// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System.Collections.Generic;
using System.ServiceModel;

namespace ITMaintenance.Driver.ITMServiceReference
{
    /// <summary>
    /// XML namespace of the service contract and its data (the original service's WSDL is not at hand).
    /// </summary>
    internal static class ItmContractNamespace
    {
        public const string Value = "http://taldera.dordelix.stuba.sk/ITM/service";
    }

    /// <summary>
    /// Contract of the information-tag maintenance service (BaseAddress + "/ITMService.svc", BasicHttpBinding).
    /// </summary>
    [ServiceContract(Namespace = ItmContractNamespace.Value)]
    public interface IITMaintenance
    {
        /// <summary>
        /// Stores a new tag and returns the URI the service gave it.
        /// </summary>
        [OperationContract]
        string AddInformationTag(InformationTag informationTag);

        /// <summary>
        /// Stores a new version of the tag with the URI of <paramref name="informationTag"/>;
        /// false when there is no such tag or it is deleted.
        /// </summary>
        [OperationContract]
        bool UpdateInformationTag(InformationTag informationTag);

        /// <summary>
        /// Marks the tag deleted; false when there is no such tag or it is deleted already.
        /// </summary>
        [OperationContract]
        bool DeleteInformationTag(string uri);

        /// <summary>
        /// Clears the deletion mark; false when there is no such tag or it is not deleted.
        /// </summary>
        [OperationContract]
        bool RecoverInformationTag(string uri);

        /// <summary>
        /// Returns the newest version of the tag.
        /// </summary>
        [OperationContract]
        InformationTag GetInformationTag(string uri);

        /// <summary>
        /// Returns the given version (numbered from 1) of the tag.
        /// </summary>
        [OperationContract]
        InformationTag GetInformationTagOfVersion(string uri, int version);

        /// <summary>
        /// Returns the newest versions of the tags attached to any of <paramref name="targetUris"/>.
        /// </summary>
        [OperationContract]
        List<InformationTag> GetInformationTags(List<string> targetUris, bool getDeleted, InformationTagConstraint constraint);

        /// <summary>
        /// Returns the versions of the tags attached to any of <paramref name="targetUris"/> that satisfy
        /// <paramref name="constraint"/>, or only the newest such version of each tag.
        /// </summary>
        [OperationContract]
        List<InformationTag> GetInformationTagsHistorically(List<string> targetUris, InformationTagConstraint constraint, bool onlyNewestVersions);

        /// <summary>
        /// Returns the URIs of the tags <see cref="GetInformationTags"/> would return.
        /// </summary>
        [OperationContract]
        List<string> GetInformationTagsUri(List<string> targetUris, bool getDeleted, InformationTagConstraint constraint);

        /// <summary>
        /// Runs a SPARQL query over the stored tags; each result row maps variable names to values.
        /// </summary>
        [OperationContract]
        List<Dictionary<string, RDFData>> ExecuteSparqlQuery(string query);
    }
}
