/*
 * Reads and writes REST message bodies as JSON with one Newtonsoft serializer, set up in the
 * constructor to omit null properties and to handle dates through an ISO converter. Serialize
 * writes straight to the output. SerializeToHtml wraps indented JSON in escaped pre/code elements
 * for debug pages. Deserialize reads a stream into a requested type. The two Supports methods let
 * a caller negotiate whether this serializer handles a content type.
 */
using System;
using System.IO;
using System.Xml;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    public class JsonRestMsgSerializer : IRestMsgSerializer
    {
        JsonSerializer mSerializer = new JsonSerializer();

        public JsonRestMsgSerializer()
        {
            mSerializer.NullValueHandling = NullValueHandling.Ignore;
            // RegisterConverters is virtual and is called from this constructor, so a subclass
            // override runs before the subclass constructor body.
            RegisterConverters(mSerializer.Converters);
        }

        public virtual void Serialize(IRestData obj, TextWriter output, RestContentType contentType)
        {
            if (null == output)
                throw new ArgumentNullException("output");

            mSerializer.Serialize(output, obj);
        }

        public virtual void SerializeToHtml(IRestData obj, XmlTextWriter output, RestContentType contentType)
        {
            if (null == output)
                throw new ArgumentNullException("output");

            output.WriteStartElement("pre");
            output.WriteStartElement("code");
            using (var strWriter = new StringWriter())
            {
                // to set XmlRootAttribute namespace if use xml serializer
                XmlSerializerCache.Instance.GetSerializer(obj.GetType());

                using (var jsonWriter = new JsonTextWriter(strWriter))
                {
                    jsonWriter.Formatting = Newtonsoft.Json.Formatting.Indented;
                    mSerializer.Serialize(jsonWriter, obj);
                }
                // WriteString escapes the JSON text, so quotes and angle brackets stay literal
                // inside the code element. The inner using has already ended, so the JSON is
                // complete before it is copied.
                output.WriteString(strWriter.GetStringBuilder().ToString());
            }
            output.WriteEndElement();
            output.WriteEndElement();
        }
        
        public virtual IRestData Deserialize(Stream input, Type objType, RestContentType contentType)
        {
            if (null == input)
                throw new ArgumentNullException("input");
            if (null == objType)
                throw new ArgumentNullException("objType");

            // Disposing the reader also closes the input stream. The cast throws if objType does
            // not implement IRestData.
            using(StreamReader reader = new StreamReader(input))
                return (IRestData)mSerializer.Deserialize(reader, objType);
        }

        public virtual RestContentType SupportsContentTypeForSerialization(RestContentType contentType)
        {
            // A null type or subtype acts as a wildcard: with both null the result is
            // application/json, while text/json or application/xml gives null.
            if (contentType.SubType == null || contentType.SubType.Equals("json", StringComparison.InvariantCultureIgnoreCase))
            {
                if (contentType.Type == null || contentType.Type.Equals("application", StringComparison.InvariantCultureIgnoreCase))
                {
                    return new RestContentType(contentType.Type ?? "application", contentType.SubType ?? "json", contentType, 1);
                }
            }
            return null;
        }

        public virtual RestContentType SupportsContentTypeForDeserialization(RestContentType contentType)
        {
            // Unlike serialization, both parts must be present and must match exactly, ignoring
            // case.
            return
                contentType.Type != null && contentType.SubType != null &&
                contentType.Type.Equals("application", StringComparison.InvariantCultureIgnoreCase) &&
                contentType.SubType.Equals("json", StringComparison.InvariantCultureIgnoreCase) ?
                contentType : null;
        }

        protected virtual void RegisterConverters(System.Collections.Generic.IList<JsonConverter> converters)
        {
            converters.Add(new IsoDateTimeConverter());
        }
    }
}
