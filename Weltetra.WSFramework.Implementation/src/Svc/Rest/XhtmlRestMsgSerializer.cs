/*
 * Writes REST responses as XHTML. Successful results are rendered by a template engine chosen from
 * the template file's extension, and the template is picked per form type from the operation's
 * attributes. Faults become a small error page whose body content comes from the XML REST
 * serializer. Engines are discovered once, in the static constructor, from the component registry.
 * Deserialization is not offered: the content-type check for it always answers null and
 * Deserialize throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Serializes responses to xhtml with the template engine chosen by the <see cref="RestXhtmlResponseTemplateAttribute"/> of the operation.
    /// Faults are written as a plain xhtml error page.
    /// </summary>
    [Component]
    public class XhtmlRestMsgSerializer : IRestMsgSerializer
    {
        /// <summary>
        /// Shared by all instances; used only to write fault bodies.
        /// </summary>
        private static Weltetra.WSFramework.Interface.IRestXmlMsgSerializer XmlSerializer;
        /// <summary>
        /// Engine used for template extensions that have no registered engine; at most one may
        /// exist.
        /// </summary>
        private static IXhtmlTemplateEngine mDefaultTemplateEngine;

        /// <summary>
        /// Keys include the leading dot and ignore case, e.g. ".XSLT" and ".xslt" find the same
        /// engine.
        /// </summary>
        private static Dictionary<string, IXhtmlTemplateEngine> mTemplateEngines;

        /// <summary>
        /// Runs once before first use, so every IXhtmlTemplateEngine component must already be
        /// registered by then; an exception here leaves the type unusable for the life of the
        /// application domain.
        /// </summary>
        static XhtmlRestMsgSerializer()
        {
            XmlSerializer = IoC.ComponentRegistryStorage.Instance.GetComponent<Weltetra.WSFramework.Interface.IRestXmlMsgSerializer>();
            mTemplateEngines = new Dictionary<string, IXhtmlTemplateEngine>(StringComparer.InvariantCultureIgnoreCase);

            var factory = IoC.ComponentRegistryStorage.Instance.GetService<ITypeInstanceCreatorProvider>();
            IComponentRegistry registry = IoC.ComponentRegistryStorage.Instance;
            var metaInfoService = registry.GetService<IWSMetaInfoCacheService>();
            foreach (var ci in registry.QueryComponentsInfo(typeof(IXhtmlTemplateEngine)))
            {
                var obj = (IXhtmlTemplateEngine)IoC.ComponentRegistryStorage.Instance.CreateComponent(ci.GUID);
                var metaInfo = metaInfoService.GetMetaInfo(obj.GetType());
                var attr = metaInfo.GetAttribute<XhtmlTemplateEngineAttribute>();
                if (String.IsNullOrEmpty(attr.Extension))
                {
                    if (null != mDefaultTemplateEngine)
                        throw new Exception("Unable to have multiple default xhtml template engines");
                    mDefaultTemplateEngine = obj;
                }
                else
                {
                    // Two engines with the same extension make Add throw.
                    mTemplateEngines.Add("." + attr.Extension, obj); //Add dot because extension is returned including dot when GetExtension is called on file name
                }

            }

        }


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

            if (obj is IRestFault)
            {
                // The doctype line goes out first, straight to the TextWriter, so it precedes the
                // root element.
                output.WriteLine("<!DOCTYPE html PUBLIC \"-//W3C//DTD XHTML 1.0 Strict//EN\" \"http://www.w3.org/TR/xhtml1/DTD/xhtml1-strict.dtd\">");
                using (XmlTextWriter writer = new XmlTextWriter(output))
                {

                    writer.WriteStartElement("html", "http://www.w3.org/1999/xhtml");

                    writer.WriteStartElement("head");
                    writer.WriteStartElement("meta");
                    writer.WriteAttributeString("http-equiv", "Content-Type");
                    // The declared charset matches the encoding of the negotiated content type,
                    // e.g. utf-8.
                    writer.WriteAttributeString("content", String.Format("text/html; charset={0}", contentType.Encoding.WebName));
                    writer.WriteEndElement();
                    writer.WriteStartElement("title");
                    writer.WriteValue("Error");
                    writer.WriteEndElement();
                    writer.WriteEndElement();

                    writer.WriteStartElement("body");
                    SerializeToHtml(obj, writer, contentType);
                    writer.WriteEndElement();

                    writer.WriteEndElement();
                }
            }
            else
            {
                var context = RestCallContext.Current;
                // Reads the form type from the current ASP.NET request; a missing or empty
                // FormType means Full, while an unknown name makes Enum.Parse throw, and the match
                // is case-sensitive.
                string strFormType = System.Web.HttpContext.Current.Request.QueryString["FormType"];
                XhtmlFormType formType;
                if (String.IsNullOrEmpty(strFormType))
                {
                    formType = XhtmlFormType.Full;
                }
                else
                {
                    formType = (XhtmlFormType)Enum.Parse(typeof(XhtmlFormType), strFormType);
                }

                // SingleOrDefault also throws when more than one template attribute declares the
                // same form type.
                var template = context.OperationDesc.MetaInfo.GetAttributes<RestXhtmlResponseTemplateAttribute>().Where(att => att.FormType == formType).SingleOrDefault();

                if (null == template)
                {
                    // 406 Not Acceptable tells the client that this operation has no template for
                    // the requested form type.
                    throw new System.Web.HttpException(406, String.Format("Method doesn't support response of xhtml form type '{0}'", formType));
                }
                string templateFile = template.File;
                // E.g. "order.xslt" gives ".xslt", matching the dotted dictionary keys; a file
                // with no extension gives an empty string and falls to the default engine.
                string extension = System.IO.Path.GetExtension(templateFile);
                IXhtmlTemplateEngine templateEngine;
                if (!mTemplateEngines.TryGetValue(extension, out templateEngine))
                {
                    templateEngine = mDefaultTemplateEngine;
                }
                if (null == templateEngine)
                {
                    throw new KeyNotFoundException(String.Format("No template engine was registered for template extension '{0}' and no default template engine was provided", extension));
                }
                templateEngine.Apply(templateFile, obj, output, formType);
            }
        }

        /// <summary>
        /// For faults, the body markup comes from the XML serializer; any other result is rendered
        /// in full through Serialize and written as escaped text inside pre and code, so it shows
        /// as source rather than as markup.
        /// </summary>
        public virtual void SerializeToHtml(IRestData obj, XmlTextWriter output, RestContentType contentType)
        {
            if (null == output)
            {
                throw new ArgumentNullException("output");
            }

            if (obj is IRestFault)
            {
                XmlSerializer.SerializeToHtml(obj, output, contentType);
            }
            else
            {
                output.WriteStartElement("pre");
                output.WriteStartElement("code");

                using (StringWriter writer = new StringWriter())
                {
                    this.Serialize(obj, writer, contentType);
                    output.WriteString(writer.GetStringBuilder().ToString());
                }

                output.WriteEndElement();
                output.WriteEndElement();
            }
        }

        /// <summary>
        /// Only the argument check runs before the unconditional NotSupportedException.
        /// </summary>
        public virtual IRestData Deserialize(Stream input, Type objType, RestContentType contentType)
        {
            if (null == objType)
            {
                throw new ArgumentNullException("objType");
            }
            throw new NotSupportedException("Deserialization is not supported for xhtml content type");
        }


        public virtual RestContentType SupportsContentTypeForSerialization(RestContentType contentType)
        {
            // A missing subtype, xhtml+xml or xhtml in any case is accepted and answered with
            // xhtml+xml, with the main type defaulting to application when absent; e.g. text/xhtml
            // gives text/xhtml+xml. Any other subtype returns null.
            if (contentType.SubType == null || contentType.SubType.Equals("xhtml+xml", StringComparison.InvariantCultureIgnoreCase)
                || contentType.SubType.Equals("xhtml", StringComparison.InvariantCultureIgnoreCase))
            {
                return new RestContentType(contentType.Type ?? "application", "xhtml+xml", contentType, 1);
            }

            return null;
        }

        public virtual RestContentType SupportsContentTypeForDeserialization(RestContentType contentType)
        {
            return null;
        }
    }



}
