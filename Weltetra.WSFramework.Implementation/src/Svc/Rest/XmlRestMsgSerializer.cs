/*
 * Turns IRestData objects into XML and back, using XmlSerializer instances from
 * XmlSerializerCache, and tells callers which content types it handles. Serialize writes compact
 * XML without a declaration. SerializeToHtml writes indented XML as escaped text inside pre and
 * code elements of an HTML writer. Deserialize reads XML with DTDs ignored and no resolver set.
 * The two Supports methods return a content type to use, or null for anything that is not XML.
 */
using System;
using System.Text;
using Weltetra.Component.Interfaces;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Weltetra.WSFramework.Interface;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// REST message serializer using XmlSerializer.
    /// </summary>
    [Component]
    public class XmlRestMsgSerializer : IRestXmlMsgSerializer
    {
        /// <inheritdoc/>
        public virtual void Serialize(IRestData obj, TextWriter output, RestContentType contentType)
        {
            if (null == obj)
            {
                throw new ArgumentNullException("obj");
            }
            if (null == output)
            {
                throw new ArgumentNullException("output");
            }

            // The serializer is chosen by the object's runtime type, so a derived class is
            // serialized with its own members.
            XmlSerializer serializer = XmlSerializerCache.Instance.GetSerializer(obj.GetType());
            // Disposing the XmlWriter flushes it into output; output itself is left open.
            using (XmlWriter xmlWriter = XmlWriter.Create(output, CreateXmlWriterSettings(contentType)))
            {
                serializer.Serialize(xmlWriter, obj);
            }
        }

        /// <inheritdoc/>
        public virtual void SerializeToHtml(IRestData obj, XmlTextWriter output, RestContentType contentType)
        {
            if (null == output)
            {
                throw new ArgumentNullException("output");
            }

            output.WriteStartElement("pre");
            output.WriteStartElement("code");

            using (StringWriter stringWriter = new StringWriter())
            {
                XmlSerializer serializer = XmlSerializerCache.Instance.GetSerializer(obj.GetType());
                using (XmlWriter xmlWriter = XmlWriter.Create(stringWriter, CreateFormatedXmlWriterSettings(contentType)))
                {
                    serializer.Serialize(xmlWriter, obj);
                }
                // WriteString escapes markup characters, so the XML appears in the page as
                // readable text rather than as elements.
                output.WriteString(stringWriter.GetStringBuilder().ToString());
            }

            // Closes code and then pre, in reverse order of opening.
            output.WriteEndElement();
            output.WriteEndElement();
        }

        /// <inheritdoc/>
        public virtual IRestData Deserialize(Stream input, Type objType, RestContentType contentType)
        {
            if (null == objType)
            {
                throw new ArgumentNullException("objType");
            }
            XmlSerializer serializer = XmlSerializerCache.Instance.GetSerializer(objType);

            XmlReaderSettings readerSettings = new XmlReaderSettings();
            // DTDs are skipped, and with no XmlResolver no external entities or documents are
            // fetched while reading.
            readerSettings.DtdProcessing = DtdProcessing.Ignore;
            readerSettings.XmlResolver = null;
            using (XmlReader xmlReader = XmlReader.Create(input, readerSettings))
            {
                // If objType does not implement IRestData, this cast throws InvalidCastException.
                return (IRestData)serializer.Deserialize(xmlReader);
            }
        }

        /// <inheritdoc/>
        public virtual RestContentType SupportsContentTypeForSerialization(RestContentType contentType)
        {
            // A null Type or SubType counts as a wildcard and gets a default: Type null with
            // SubType "xml" gives application/xml, "text"/"xml" stays text/xml, and
            // application/json gives null.
            if ((contentType.SubType == null || contentType.SubType.Equals("xml", StringComparison.InvariantCultureIgnoreCase))
                &&
                (contentType.Type == null || contentType.Type.Equals("application", StringComparison.InvariantCultureIgnoreCase) || contentType.Type.Equals("text", StringComparison.InvariantCultureIgnoreCase)))
            {
                return new RestContentType(contentType.Type ?? "application",
                    contentType.SubType ?? "xml", contentType, 1.0f);
            }
            else
            {
                return null; //not support
            }
        }

        /// <inheritdoc/>
        public virtual RestContentType SupportsContentTypeForDeserialization(RestContentType contentType)
        {
            // Unlike serialization, both parts must be present, so no defaults are filled in and
            // the caller's instance is returned unchanged.
            if (contentType.Type != null && contentType.SubType != null &&
                (contentType.Type.Equals("application", StringComparison.InvariantCultureIgnoreCase) 
                    || contentType.Type.Equals("text", StringComparison.InvariantCultureIgnoreCase))
                &&
                contentType.SubType.Equals("xml", StringComparison.InvariantCultureIgnoreCase))
            {
                return contentType;
            }
            else
            {
                return null; // not supported
            }
        }

        /// <summary>
        /// Create settings for non-formated serialization.
        /// </summary>
        protected virtual XmlWriterSettings CreateXmlWriterSettings(RestContentType contentType)
        {
            XmlWriterSettings xmlSettings = new XmlWriterSettings();
            xmlSettings.OmitXmlDeclaration = true;
            xmlSettings.Indent = false;
            xmlSettings.Encoding = contentType.Encoding;
            return xmlSettings;
        }

        /// <summary>
        /// Create settings for formated serialization.
        /// </summary>
        protected virtual XmlWriterSettings CreateFormatedXmlWriterSettings(RestContentType contentType)
        {
            // Built on CreateXmlWriterSettings, so overriding that method also changes the
            // formatted settings; only indentation is switched on here.
            XmlWriterSettings xmlSettings = CreateXmlWriterSettings(contentType);
            xmlSettings.Indent = true;
            return xmlSettings;
        }
    }
}
