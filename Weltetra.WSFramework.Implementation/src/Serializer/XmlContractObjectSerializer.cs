using System;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using Weltetra.WSFramework.Svc;

namespace Weltetra.WSFramework.Serializer
{
    /// <summary>
    /// XmlObjectSerializer over XmlSerializer, so WCF faults whose details are XmlSerializer
    /// types are written as XmlSerializer writes them (the type writes its own root element).
    /// </summary>
    public class XmlContractObjectSerializer : XmlObjectSerializer
    {
        private readonly XmlSerializer mSerializer;

        /// <summary>
        /// Initializes a new instance for the type.
        /// </summary>
        public XmlContractObjectSerializer(Type type)
        {
            mSerializer = XmlSerializerCache.Instance.GetSerializer(type);
        }

        public override bool IsStartObject(XmlDictionaryReader reader)
        {
            return mSerializer.CanDeserialize(reader);
        }

        public override object ReadObject(XmlDictionaryReader reader, bool verifyObjectName)
        {
            return mSerializer.Deserialize(reader);
        }

        public override void WriteStartObject(XmlDictionaryWriter writer, object graph)
        {
            // The root element is written by XmlSerializer in WriteObjectContent.
        }

        public override void WriteObjectContent(XmlDictionaryWriter writer, object graph)
        {
            mSerializer.Serialize(writer, graph);
        }

        public override void WriteEndObject(XmlDictionaryWriter writer)
        {
        }
    }
}
