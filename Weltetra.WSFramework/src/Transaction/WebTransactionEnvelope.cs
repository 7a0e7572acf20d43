/*
 * Envelope for a web page request in the current HTTP context. It times the page with the client
 * name and query string, creates a transaction context and checks an optional security claim. It
 * may take a new ticket and, by default, opens a transaction scope with a null timeout. Helpers
 * read the request body into a service object, with optional schema validation. Others write the
 * result or an error page to the response, adding a stylesheet instruction when an XSLT path is
 * given.
 */
using System;
using System.IO;
using System.Text;
using System.Web;
using System.Xml;
using Weltetra.Component.Interfaces;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.Transaction
{
    public class WebTransactionEnvelope : WSTransactionEnvelope
    {
        public WebTransactionEnvelope(string webPageName, string securityClaim, bool useNewTicket, bool createTransactionScope) : 
            base(webPageName)
        {
            // Reads HttpContext.Current, so building this envelope outside a web request throws
            // here.
            _serviceOperationStopwatch = new OperationStopwatch(
                WebPageTraceSources.BeginEndTraceSource, webPageName,
                string.Format("client:'{0}' QueryString:'{1}'", GetPrincipal(), HttpContext.Current.Request.QueryString.ToString()));

            WSTransactionContext tx = WSTransactionContext.CreateTransactionContext(false);

            // A null claim skips the check entirely.
            if (securityClaim != null)
            {
                tx.CheckClaim(securityClaim);
            } 

            if (useNewTicket)
            {
                tx.UseNewTicket();
            } 

            if (createTransactionScope)
            {
                CreateTransactionScope(null);
            }
        }

        /// <summary>
        /// Opens a transaction scope by default.
        /// </summary>
        public WebTransactionEnvelope(string webPageName, string securityClaim, bool useNewTicket) : 
            this(webPageName,securityClaim,useNewTicket, true)
        {
            
        }
        
        /// <summary>
        /// The body is read into a string once, so the same text can be validated and then
        /// deserialised. Disposing the StreamReader also closes the request input stream. A null
        /// schema path skips validation.
        /// </summary>
        public TImpl ReadInputStream<TImpl, TWcf>(HttpRequest request, string schemaFileRelativePath)
            where TImpl : class, ICommonDataEntityBase, new()
            where TWcf : IMetaClass, new()
        {
            string streamContent;
            using (StreamReader sr = new StreamReader(request.InputStream))
            {
                streamContent = sr.ReadToEnd();
            }

            if(schemaFileRelativePath != null)
            {
                // A validation failure throws from here, before anything is deserialised.
                using (XmlReader vr = XmlReader.Create(new StringReader(streamContent)))
                {
                    Validate(vr, schemaFileRelativePath);
                }
            }
            
            return this.DeserializeInput<TImpl,TWcf>(streamContent);
        }

        public TImpl ReadInputStream<TImpl, TWcf>(HttpRequest request)
            where TImpl : class, ICommonDataEntityBase, new()
            where TWcf : IMetaClass, new()
        {
            return this.ReadInputStream<TImpl,TWcf>(request,null);
        }

        /// <summary>
        /// Clears the response and sets status 500 with TrySkipIisCustomErrors, so IIS sends this
        /// body in place of its own error page. The stylesheet instruction goes first; the fault
        /// XML that follows has no declaration of its own.
        /// </summary>
        public void WriteException(HttpResponse response, Exception ex, string xsltRelativePath)
        {
            response.Clear();
            response.ContentType = "text/xml";
            response.TrySkipIisCustomErrors = true;
            response.StatusCode = 500;
     
            string errorXml = LogException(ex);
            response.Write("<?xml-stylesheet type=\"text/xsl\" href=\"");
            response.Write(xsltRelativePath);
            response.Write("\"?>");
            response.Write(errorXml);
        }

        /// <summary>
        /// Writes a small HTML page with the exception type and message, then the serialised fault
        /// inside pre and code. WriteString escapes the fault XML, so it shows as text.
        /// </summary>
        public void WriteException(HttpResponse response, string msg, Exception ex)
        {
            response.Clear();
            response.TrySkipIisCustomErrors = true;
            response.ContentType = "text/html; charset=utf-8";
            response.StatusCode = 500;

            string errorXml = LogException(ex);

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.OmitXmlDeclaration = true;
            settings.Indent = true;
            settings.Encoding = Encoding.UTF8;

            // Disposing the XmlTextWriter also closes response.OutputStream.
            using (XmlTextWriter writer = new XmlTextWriter(response.OutputStream, Encoding.UTF8))
            {
                writer.WriteStartElement("html");
                writer.WriteStartElement("body");

                writer.WriteStartElement("p");
                writer.WriteString(ex.GetType().ToString());
                writer.WriteString(": ");
                writer.WriteString(msg);
                writer.WriteEndElement();

                writer.WriteStartElement("p");
                writer.WriteStartElement("pre");
                writer.WriteStartElement("code");
                writer.WriteString(errorXml);
                writer.WriteEndElement();
                writer.WriteEndElement();
                writer.WriteEndElement();
                
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        public void WriteException(HttpResponse response, Exception ex)
        {
            WriteException(response, ex.Message, ex);
        }

        /// <summary>
        /// Writes the stylesheet instruction, then the result serialised after the transaction
        /// service's Done step. The result has no XML declaration, so the instruction can come
        /// first.
        /// </summary>
        public void WriteOutput<T>(HttpResponse response, IMetaClass source, string xsltRelativePath) where T : IMetaClass, new()
        {
            response.ContentType = "text/xml";

            response.Write("<?xml-stylesheet type=\"text/xsl\" href=\"");
            response.Write(xsltRelativePath);
            response.Write("\"?>");

            response.Write(SerializeOutput<T>(source));
        }

        /// <summary>
        /// With no stylesheet, the same serialised XML is sent with content type text/html.
        /// </summary>
        public void WriteOutput<T>(HttpResponse response, IMetaClass source) where T : IMetaClass, new()
        {
            response.ContentType = "text/html";

            response.Write(SerializeOutput<T>(source));
        }

        /// <summary>
        /// Unlike the timer envelopes, it leaves the stopwatch's own source unchanged and passes
        /// the web fault source only for this write; the trace text is the serialised fault.
        /// </summary>
        public override string LogException(Exception ex)
        {
            string output = SerializeException(ex);

            _serviceOperationStopwatch.WriteError(WebPageTraceSources.FaultTraceSource, output);
            return output;
        }

        /// <summary>
        /// Falls back to Unknown when there is no principal, no identity or an empty name.
        /// </summary>
        private string GetPrincipal()
        {
			var wsSecurityProvider = ComponentRegistryStorage.Instance.GetService<IWsSecurityProvider>();
            IWsPrincipal wsPrincipal = wsSecurityProvider.CurrentPrincipal;
            if (wsPrincipal == null || wsPrincipal.Identity == null || string.IsNullOrEmpty(wsPrincipal.Identity.Name))
                return "Unknown";
            return wsPrincipal.Identity.Name;
        }
    }
}
