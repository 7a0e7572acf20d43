using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.ReflectionModel;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Core
{
    /// <summary>
    /// A list of items of an abstract (or interface) type T that XML-serialises each item as its
    /// concrete type: every item becomes the root element its own type has, e.g. an
    /// IdeCheckinDto in an EventDto list is written as &lt;IdeCheckinDto xmlns="..."&gt;.
    /// Reading maps each element back to its type through the types exported to MEF as T
    /// (found in ComponentCache.Default), so concrete types must carry [Export(typeof(T))].
    /// </summary>
    public class XmlSerializableInterfaceCollection<T> : List<T>, IXmlSerializable
    {
        private static readonly XmlSerializerNamespaces mNoNamespaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
        private static readonly ConcurrentDictionary<Type, XmlSerializer> mSerializersByType = new ConcurrentDictionary<Type, XmlSerializer>();
        private static readonly Lazy<Dictionary<XmlQualifiedName, Type>> mTypesByElementName = new Lazy<Dictionary<XmlQualifiedName, Type>>(GetExportedTypesByElementName);

        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// The reader stands on the collection's own element; its child elements are the items.
        /// An element no exported type maps to throws.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            bool isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (isEmptyElement)
                return;

            reader.MoveToContent();
            while (reader.NodeType == XmlNodeType.Element)
            {
                Type type;
                if (!mTypesByElementName.Value.TryGetValue(new XmlQualifiedName(reader.LocalName, reader.NamespaceURI), out type))
                    throw new InvalidOperationException(string.Format("No type exported as '{0}' is serialized as element '{1}' in namespace '{2}'.", typeof(T).FullName, reader.LocalName, reader.NamespaceURI));

                // Deserialize reads the whole item element and leaves the reader behind it.
                Add((T)GetSerializer(type).Deserialize(reader));
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (T item in this)
            {
                GetSerializer(item.GetType()).Serialize(writer, item, mNoNamespaces);
            }
        }

        private static XmlSerializer GetSerializer(Type type)
        {
            return mSerializersByType.GetOrAdd(type, t => new XmlSerializer(t));
        }

        private static Dictionary<XmlQualifiedName, Type> GetExportedTypesByElementName()
        {
            string contractName = AttributedModelServices.GetContractName(typeof(T));
            var importer = new XmlReflectionImporter();
            var typesByElementName = new Dictionary<XmlQualifiedName, Type>();
            foreach (var part in ComponentCache.Default.Container.Catalog.Parts)
            {
                if (part.ExportDefinitions.Any(export => export.ContractName == contractName))
                {
                    Type type = ReflectionModelServices.GetPartType(part).Value;
                    XmlTypeMapping mapping = importer.ImportTypeMapping(type);
                    // Two types with the same element name would make reading ambiguous, so Add
                    // throws then.
                    typesByElementName.Add(new XmlQualifiedName(mapping.ElementName, mapping.Namespace), type);
                }
            }
            return typesByElementName;
        }
    }
}
