// Stand-in for ITMaintenance.Driver (client library of the information-tag service), written from its callers in Weltetra.TaldeRa.Core.Itm/015; not the original library.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ITMaintenance.Driver.ITMServiceReference
{
    /// <summary>
    /// Service-side form of an information tag; all URIs in full form.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    public class InformationTag
    {
        [DataMember]
        public string Uri { get; set; }

        [DataMember]
        public string Type { get; set; }

        /// <summary>
        /// Time the service stored this version.
        /// </summary>
        [DataMember]
        public DateTime Generated { get; set; }

        /// <summary>
        /// Version number, from 1; set by the service.
        /// </summary>
        [DataMember]
        public int Version { get; set; }

        /// <summary>
        /// Deletion mark; set by the service.
        /// </summary>
        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public Target HasTarget { get; set; }

        [DataMember]
        public Body HasBody { get; set; }
    }

    /// <summary>
    /// The element a tag is attached to and the part of it the tag covers.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    public class Target
    {
        /// <summary>
        /// URI of the tagged element.
        /// </summary>
        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public TargetSelector HasSelector { get; set; }
    }

    /// <summary>
    /// Service-side form of a selector: its RDF type and its values.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    public class TargetSelector
    {
        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public List<DataAttribute> Attributes { get; set; }
    }

    /// <summary>
    /// Typed content of a tag.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    public class Body
    {
        [DataMember]
        public string Uri { get; set; }

        [DataMember]
        public string Type { get; set; }

        [DataMember]
        public List<DataAttribute> Attributes { get; set; }
    }

    /// <summary>
    /// Values of one property.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    [KnownType(typeof(string))]
    [KnownType(typeof(int))]
    [KnownType(typeof(long))]
    [KnownType(typeof(float))]
    [KnownType(typeof(double))]
    [KnownType(typeof(bool))]
    [KnownType(typeof(DateTime))]
    public class DataAttribute
    {
        [DataMember]
        public string PropertyUri { get; set; }

        [DataMember]
        public List<object> Values { get; set; }
    }

    /// <summary>
    /// One value of a SPARQL result row.
    /// </summary>
    [DataContract(Namespace = ItmContractNamespace.Value)]
    public class RDFData
    {
        /// <summary>
        /// Lexical form of the value (a URI or a literal).
        /// </summary>
        [DataMember]
        public string Value { get; set; }

        /// <summary>
        /// Datatype URI of a literal; null for a URI.
        /// </summary>
        [DataMember]
        public string Datatype { get; set; }
    }
}
