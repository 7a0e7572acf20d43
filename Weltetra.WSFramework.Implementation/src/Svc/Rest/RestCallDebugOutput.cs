/*
 * Collects debugging data for one REST call and renders it as an HTML page. The page holds the
 * named values added through Write, the request rendered by the context's XML serializer, and the
 * response rendered by the response serializer together with the HTTP status code. SetRequest and
 * SetResponse store markup that is already rendered, so they must run before BuildHtml for those
 * sections to appear. All three read RestCallContext.Current, and BuildHtml also needs
 * HttpContext.Current.
 */
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Xml;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    public class RestCallDebugOutput : IRestCallDebugOutput
    {
        /// <summary>
        /// Pairs keep insertion order and duplicates, and BuildHtml writes them in that order.
        /// </summary>
        private List<Tuple<string, string>> mValues = new List<Tuple<string, string>>();
        private string mRequestHtml = null;
        private string mResponseHtml = null;

        public void SetRequest(IRestData request)
        {
            mRequestHtml = SerializeToHtml(request, RestCallContext.Current.XmlSerializer);
        }

        public void SetResponse(IRestData response)
        {
            mResponseHtml = SerializeToHtml(response, RestCallContext.Current.ResponseSerializer);
        }

        /// <summary>
        /// raw write without any escapings
        /// </summary>
        public void Write(string name, string value)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentNullException("name");
            // Only the name is checked; String.Format turns a null value into an empty cell when
            // BuildHtml runs.
            mValues.Add(new Tuple<string, string>(name, value));
        }

        /// <summary>
        /// write to statecode and trace output that might help developer in debugging
        /// </summary>
        public void BuildHtml(TextWriter responseWriter)
        {
            if (responseWriter == null)
                throw new ArgumentNullException("responseWriter");

            var restCallContext = RestCallContext.Current;
            var restRequest = System.Web.HttpContext.Current.Request;

            // Elements opened with WriteStartElement are closed by matching WriteEndElement calls,
            // while fragments passed to WriteRaw are copied as they are and carry their own tags.
            using (var xmlResponse = new XmlTextWriter(responseWriter))
            {
                xmlResponse.WriteStartElement("html");
                xmlResponse.WriteStartElement("body");

                xmlResponse.WriteStartElement("table");
                foreach (var pair in mValues)
                {
                    xmlResponse.WriteRaw(String.Format("<tr><td>{0}:&nbsp</td><td><code>{1}</code></td></tr>", pair.Item1, pair.Item2));
                }
                xmlResponse.WriteEndElement();

                xmlResponse.WriteRaw("<p><hr/><p/>");

                xmlResponse.WriteStartElement("table");
                xmlResponse.WriteRaw("<tr><td><b>Request (in xml format):</b><td/><tr/>");
                xmlResponse.WriteStartElement("tr");
                {
                    xmlResponse.WriteStartElement("td");
                    {
                        // Empty when SetRequest was not called, or when it got a null request or
                        // no serializer.
                        if (!string.IsNullOrEmpty(mRequestHtml))
                        {
                            xmlResponse.WriteRaw(mRequestHtml);
                        }
                    }
                    xmlResponse.WriteEndElement();
                }
                xmlResponse.WriteEndElement();
                xmlResponse.WriteEndElement();

                xmlResponse.WriteRaw("<p><hr/><p/>");

                xmlResponse.WriteStartElement("table");
                xmlResponse.WriteRaw("<tr><td><b>Response:</b><td/><tr/>");
                // The status code is read when BuildHtml runs, so it shows whatever the response
                // holds at that moment.
                xmlResponse.WriteRaw(String.Format("<tr><td><table><tr><td>StatusCode:<td/><td><code>{0}</code></td><tr/></table><td/><tr/>", System.Web.HttpContext.Current.Response.StatusCode));
                xmlResponse.WriteRaw("<tr><td>Content:<td/><tr/>");
                xmlResponse.WriteStartElement("tr");
                {
                    xmlResponse.WriteStartElement("td");
                    {
                        if (!string.IsNullOrEmpty(mResponseHtml))
                        {
                            xmlResponse.WriteRaw(mResponseHtml);
                        }
                    }
                    xmlResponse.WriteEndElement();
                }
                xmlResponse.WriteEndElement();
                xmlResponse.WriteEndElement();
                // Closes the body element; the next call closes html.
                xmlResponse.WriteEndElement();

                xmlResponse.WriteEndElement();
            }
        }

        private string SerializeToHtml(IRestData obj, IRestMsgSerializer serializer)
        {
            // Returns null when either argument is null. The request content type is passed
            // whether a request or a response is being rendered.
            if (obj != null && serializer != null)
            {
                using (var writer = new StringWriter())
                {
                    using (var xmlWriter = new XmlTextWriter(writer))
                    {
                        serializer.SerializeToHtml(obj, xmlWriter, RestCallContext.Current.RequestContentType);
                    }
                    // The XML writer was disposed before this point, so all output it held has
                    // been flushed into the string writer before the text is read.
                    writer.Flush();
                    return writer.ToString();
                }
            }
            return null;
        }
    }
}
