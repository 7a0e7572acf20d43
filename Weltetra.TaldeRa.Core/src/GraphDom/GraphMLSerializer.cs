/*
 * Writes a graph as a GraphML document: key definitions first, then one graph element holding a
 * node element per node and an edge element per relation. Every element carries a G.Type data
 * value with its runtime type's full name, plus one data value per property of a supported
 * primitive type. Key definitions and per-type PropertyValueWriter lists are built together, in
 * one pass over the distinct node types and one over the distinct relation types. The lists are
 * later looked up by each element's runtime type, so definitions must be written before any node
 * or edge.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using Weltetra.TaldeRa.Core.Reflection;

namespace Weltetra.TaldeRa.Core.GraphDom
{
    public class GraphMLSerializer
    {
        #region publics

        public void Serialize(IGraph graph, string fileName)
        {
            // The writer is disposed, and so flushed, when the using block ends.
            using (var writer = XmlWriter.Create(fileName, new XmlWriterSettings() { Indent = true, Encoding = Encoding.UTF8 }))
                Serialize(graph, writer);
        }

        public void Serialize(IGraph graph, XmlWriter writer)
        {
            var nodeToGraphMLNodeId = new Dictionary<INode, String>();
            writer.WriteStartElement("graphml", "http://graphml.graphdrawing.org/xmlns");
            writer.WriteAttributeString("xmlns", "xsi", null, "http://www.w3.org/2001/XMLSchema-instance");
            writer.WriteAttributeString("schemaLocation", "http://www.w3.org/2001/XMLSchema-instance",
                "http://graphml.graphdrawing.org/xmlns http://graphml.graphdrawing.org/xmlns/1.0/graphml.xsd");

            var propertyValueWriters = new Dictionary<Type, List<PropertyValueWriter>>();
            WriteGraphMLAttributeDefinition(mSystemTypeAttributeName, "all", mSystemTypeAttributeName, "string", writer);
            // Shared by the node and edge passes: a property name is defined once, with the domain
            // and type of its first occurrence, and later types with the same name reuse that key.
            var definedAttributes = new HashSet<string>();
            WritePropertyDefinitions(true, graph, writer, propertyValueWriters, definedAttributes);
            WritePropertyDefinitions(false, graph, writer, propertyValueWriters, definedAttributes);

            writer.WriteStartElement("graph");
            writer.WriteAttributeString("id", "graph");
            writer.WriteAttributeString("edgedefault", "directed");
            WriteGraphMLAttributeValue(mSystemTypeAttributeName, graph.GetType().FullName, writer);
            int nodeCounter = 0;
            // The foreach casts each INode to Node, so any other INode implementation throws
            // InvalidCastException; the same holds for relations below.
            foreach (Node node in graph.Nodes)
            {
                // Ids follow collection order as node0, node1 and so on; the map lets edges refer
                // to their endpoints by these ids.
                var nodeId = "node" + (nodeCounter++).ToString();
                nodeToGraphMLNodeId.Add(node, nodeId);
                writer.WriteStartElement("node");
                writer.WriteAttributeString("id", nodeId);
                WriteGraphMLAttributeValue(mSystemTypeAttributeName, node.GetType().FullName, writer);
                WritePropertyValues(node, writer, propertyValueWriters);
                writer.WriteEndElement(); // node
            }
            int relationCounter = 0;
            foreach (Relation relation in graph.Relations)
            {
                var elementId = "relation" + (relationCounter++).ToString();
                writer.WriteStartElement("edge");
                writer.WriteAttributeString("id", elementId);
                // Both endpoints must be in graph.Nodes, otherwise the lookup throws
                // KeyNotFoundException.
                writer.WriteAttributeString("source", nodeToGraphMLNodeId[relation.Source]);
                writer.WriteAttributeString("target", nodeToGraphMLNodeId[relation.Target]);
                WriteGraphMLAttributeValue(mSystemTypeAttributeName, relation.GetType().FullName, writer);
                WritePropertyValues(relation, writer, propertyValueWriters);
                writer.WriteEndElement(); // relation
            }
            writer.WriteEndElement(); // graph
            writer.WriteEndElement(); // graphml
        }
        #endregion
        #region implementation

        private const String mSystemTypeAttributeName = "G.Type";

        private class PropertyValueWriter
        {
            public PropertyValueWriter(PropertyAccessor propertyAccessor, string propertyId)
            {
                mPropertyAccessor = propertyAccessor;
                mPropertyId = propertyId;
            }

            public void WritePropertyValue(XmlWriter writer, object instance)
            {
                WriteGraphMLAttributeValue(mPropertyId, mPropertyAccessor.GetValue(instance), writer);
            }

            private PropertyAccessor mPropertyAccessor;
            private string mPropertyId;
        }

        private void WritePropertyDefinitions(bool forNodes, IGraph graph, XmlWriter writer, 
            Dictionary<Type, List<PropertyValueWriter>> propertyValueWriters, HashSet<string> definedAttributes)
        {
            var domain = forNodes ? "node" : "edge";
            // Distinct runtime types, so each concrete type gets exactly one list in
            // propertyValueWriters.
            var valueTypes = forNodes 
                ? graph.Nodes.Select(node => node.GetType()).Distinct() 
                : graph.Relations.Select(relation => relation.GetType()).Distinct();

            foreach (Type elementType in valueTypes)
            {
                var elementPropertyValueWriters = new List<PropertyValueWriter>();
                // Takes every accessor of the type, not only business properties; only the type
                // check below decides what is written.
                foreach (PropertyAccessor propertyAccessor in TypeAccessorProvider.GetTypeAccessor(elementType).PropertyAccessors)
                {
                    var typeName = GetGraphMLAttributeTypeName(propertyAccessor.PropertyInfo);
                    if (typeName != null)
                    {
                        // The id is the property name itself, and it serves as both key id and
                        // attr.name.
                        var id = String.Format("{0}", propertyAccessor.PropertyInfo.Name);
                        // define GraphML attribute if it's not done yet
                        if (definedAttributes.Add(id))
                            WriteGraphMLAttributeDefinition(id, domain, id, typeName, writer);

                        elementPropertyValueWriters.Add(new PropertyValueWriter(propertyAccessor, id));
                    }
                }
                // Dictionary.Add throws if the same type was already added in an earlier pass.
                propertyValueWriters.Add(elementType, elementPropertyValueWriters);
            }
        }
        private String GetGraphMLAttributeTypeName(PropertyInfo propertyInfo)
        {
            // Only these exact types are mapped; anything else, e.g. int?, an enum or INode,
            // returns null and the property is skipped.
            if (propertyInfo.PropertyType == typeof(bool))
                return "boolean";
            if (propertyInfo.PropertyType == typeof(int))
                return "int";
            if (propertyInfo.PropertyType == typeof(long))
                return "long";
            if (propertyInfo.PropertyType == typeof(float))
                return "float";
            if (propertyInfo.PropertyType == typeof(double))
                return "double";
            if (propertyInfo.PropertyType == typeof(string))
                return "string";
            return null;
        }

        private void WriteGraphMLAttributeDefinition(String id, String domain, String name, String type, XmlWriter writer)
        {
            writer.WriteStartElement("key");
            writer.WriteAttributeString("id", id);
            writer.WriteAttributeString("for", domain);
            writer.WriteAttributeString("attr.name", name);
            writer.WriteAttributeString("attr.type", type);
            writer.WriteEndElement();
        }

        private void WritePropertyValues(object entity, XmlWriter writer, Dictionary<Type, List<PropertyValueWriter>> propertyValueWriters)
        {
            // The entity's runtime type must have been registered by WritePropertyDefinitions,
            // otherwise the lookup throws.
            foreach (PropertyValueWriter propertyValueWriter in propertyValueWriters[entity.GetType()])
            {
                propertyValueWriter.WritePropertyValue(writer, entity);
            }
        }

        private static void WriteGraphMLAttributeValue(String attributeId, Object value, XmlWriter writer)
        {
            writer.WriteStartElement("data");
            writer.WriteAttributeString("key", attributeId);
            // A null value leaves an empty data element; otherwise WriteValue formats it as an XML
            // schema value, e.g. true as "true".
            if (value != null)
                writer.WriteValue(value);
            writer.WriteEndElement();
        }
        #endregion
    }
}
