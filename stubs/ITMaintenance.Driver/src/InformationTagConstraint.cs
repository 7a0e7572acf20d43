// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Runtime.Serialization;
using ITMaintenance.Driver.ITMServiceReference;

namespace ITMaintenance.Driver
{
    /// <summary>
    /// Constraint on the properties of the tags a query returns; an unset property does not constrain.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    public class InformationTagConstraint
    {
        /// <summary>
        /// Only tag versions generated before this point in time are returned.
        /// </summary>
        [DataMember]
        public DateTime? GeneratedBefore { get; set; }
    }
}
