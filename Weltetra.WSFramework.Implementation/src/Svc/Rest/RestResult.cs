using System;
using System.IO;
using System.Text;
using System.Web;
using Weltetra.WSFramework.Interface;
using Weltetra.Component.Interfaces;
using System.Xml;
using Weltetra.Gems.Trace;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Holds the result object and status code for one REST call, and writes them to the HTTP
    /// response using the current RestCallContext.
    /// </summary>
    public class RestResult
    {
        private TraceSource mTraceSource = Tracer.GetSource("WsRestApi");

        /// <summary>
        /// Gets or sets output (result) object to be serialized and returned as the response content.
        /// </summary>
        public IRestData ResultObject { get; set; }

        /// <summary>
        /// Gets or sets output http status
        /// </summary>
        public int StatusCode { get; set; }

        /// <summary>
        /// Creates the Rest result object with the specified result object to be returned, keeping the response's status code.
        /// </summary>
        /// <param name="result">Result object to be serialized and returned as the response content.</param>
        public RestResult(IRestData result)
            : this(result, -1)
        {
        }


        /// <summary>
        /// Creates the Rest result object with the specified result object to be returned and the specified status code.
        /// </summary>
        /// <param name="result">Result object to be serialized and returned as the response content.</param>
        /// <param name="statusCode">Output http status code</param>
        public RestResult(IRestData result, int statusCode)
        {
            ResultObject = result;
            StatusCode = statusCode;
        }

        /// <summary>
        /// Serializes ResultObject and return to caller
        /// </summary>
        /// <param name="response">Response object</param>
        public virtual void ExecuteResult(HttpResponse response)
        {
            if (response == null) throw new ArgumentNullException("response");

            RestCallContext context = RestCallContext.Current;

            if (-1 != StatusCode)
            {
                response.StatusCode = StatusCode;
            }

            // With no result and debug off, nothing is written and the existing response body is
            // left in place.
            if (ResultObject != null || context.IsRestCallDebugEnabled)
            {
                if (context.ResponseContentType != null) response.ContentEncoding = context.ResponseContentType.Encoding;
                // Clear discards anything already buffered, so only the serializer's or debug
                // page's output is sent.
                response.Clear();

                var serializer = context.ResponseSerializer;
                var output = response.Output;

                if (context.IsRestCallDebugEnabled)
                {
                    // Debug mode writes the HTML debug page instead of the result, even when
                    // ResultObject is null. It does not set ContentType here.
                    context.RestCallDebugOutput.BuildHtml(output);
                }
                else
                {
                    // Falls back to "text/plain" when no content type was resolved.
                    response.ContentType = context.ResponseContentType == null ? "text/plain" : context.ResponseContentType.ToString();
                    serializer.Serialize(ResultObject, output, context.ResponseContentType);
                }
            }
        }

        /// <summary>
        /// Serializes the result object into an XML, using the RestCalLContext's XmlSerializer. Uses no fallback mechanism.
        /// </summary>
        /// <returns></returns>
        public string SerializeToXml()
        {
            return SerializeToXml(false);
        }

        /// <summary>
        /// Serializes the result object into a string, using the RestCalLContext's ResponseSerializer. Uses no fallback mechanism.
        /// </summary>
        /// <returns></returns>
        public string SerializeToString()
        {
            return SerializeToString(false);
        }

        /// <summary>
        /// Serializes the result object into an XML, using the RestCalLContext's XmlSerializer.
        /// </summary>
        /// <param name="tryFallback">Indicates whether to use a fallback mechanism (serializes to ToString) in case the primary serialization fails. Otherwise errors are propagated.</param>
        /// <returns></returns>
        public string SerializeToXml(bool tryFallback)
        {
            if (ResultObject == null)
            {
                return null;
            }

            RestCallContext context = RestCallContext.Current;
            try
            {
                if (context.XmlSerializer == null)
                {
                    // A missing serializer is raised as an exception so the fallback path below
                    // also covers it.
                    throw new System.InvalidOperationException("No XmlSerializer was resolved for a current request");
                }
                using (StringWriter stw = new StringWriter())
                {
                    context.XmlSerializer.Serialize(ResultObject, stw, context.ResponseContentType);
                    return stw.GetStringBuilder().ToString();
                }
            }
            catch (Exception ex)
            {
                if (tryFallback)
                {
                    Tracer.WriteError(mTraceSource, string.Format("Exception has occureed during response serialization to XML. Using fallback serialization. Exception: {0}", ex.ToString()));
                    using (StringWriter stw = new StringWriter())
                    {
                        using (XmlTextWriter xtw = new XmlTextWriter(stw))
                        {
                            // The fallback looks like <ResultObject.ToString
                            // Type="...">text</ResultObject.ToString>. The text comes from
                            // SerializeToString(true), which itself falls back to ToString(), and
                            // WriteString escapes it.
                            xtw.WriteStartElement("ResultObject.ToString");
                            if (ResultObject != null)
                            {
                                xtw.WriteAttributeString("Type", ResultObject.GetType().ToString());
                                xtw.WriteString(SerializeToString(true));
                            }
                            else
                            {
                                xtw.WriteString("null");
                            }
                            xtw.WriteEndElement();
                        }
                        return stw.GetStringBuilder().ToString();
                    }
                }
                else
                {
                    // "throw;" keeps the original stack trace.
                    throw;
                }
            }
        }

        /// <summary>
        /// Serializes the result object into a string, using the RestCalLContext's ResponseSerializer.
        /// </summary>
        /// <param name="tryFallback">Indicates whether to use a fallback mechanism (serializes to ToString) in case the primary serialization fails. Otherwise errors are propagated.</param>
        /// <returns></returns>
        public string SerializeToString(bool tryFallback)
        {
            if (ResultObject == null)
            {
                return null;
            }

            try
            {
                RestCallContext context = RestCallContext.Current;
                var serializer = context.ResponseSerializer;
                if (serializer == null)
                {
                    throw new System.InvalidOperationException("No ResponseSerializer was resolved for a current request");
                }
                using (StringWriter stw = new StringWriter())
                {
                    serializer.Serialize(ResultObject, stw, context.ResponseContentType);
                    return stw.GetStringBuilder().ToString();
                }
            }
            catch (Exception ex)
            {
                if (tryFallback)
                {
                    Tracer.WriteError(mTraceSource, string.Format("Exception has occureed during response serialization to string. Using fallback serialization (ToString). Exception: {0}", ex.ToString()));
                    // Last resort: whatever ToString() returns for the result object.
                    return ResultObject.ToString();
                }
                else
                {
                    throw;
                }
            }
            
        }
    }
}
