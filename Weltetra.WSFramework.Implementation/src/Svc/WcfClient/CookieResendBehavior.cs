/*
 * Copies cookies from the incoming call onto outgoing WCF client requests, registering itself as a
 * client message inspector when applied to an endpoint. Without a cookie list, it forwards the
 * whole Cookie header of the current WCF operation, or failing that, of the current ASP.NET
 * request. With a list, it rebuilds a header from only the named request cookies.
 * BeforeSendRequest runs for each outgoing message and adds the result as a Cookie header.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel;

namespace Weltetra.WSFramework.Svc.WcfClient
{
    /// <summary>
    /// Add cookies to request message from http context cookies.
    /// Use it on wcf client where resending cookies is needed.
    /// </summary>
    public class CookieResendBehavior : IClientMessageInspector, IEndpointBehavior
    {
        /// <summary>
        /// Cookie names to forward, compared without regard to case; null means the full incoming
        /// header is forwarded.
        /// </summary>
        private HashSet<string> mCookiesToResend;

        public CookieResendBehavior()
        {
        }

        public CookieResendBehavior(IEnumerable<string> cookiesToResend)
        {
            if(cookiesToResend != null)
            {
                mCookiesToResend = new HashSet<string>(cookiesToResend, StringComparer.InvariantCultureIgnoreCase);
            }
            // An empty list is treated like no list, so everything is forwarded instead of
            // nothing.
            if(mCookiesToResend != null && mCookiesToResend.Count == 0)
            {
                mCookiesToResend = null;
            }
        }

        public CookieResendBehavior(params string[] cookiesToResend)
            : this((IEnumerable<string>)cookiesToResend)
        {
        }

        public void AfterReceiveReply(ref Message reply, object correlationState)
        {
            // nop
        }

        public object BeforeSendRequest(ref Message request, IClientChannel channel)
        {
            string cookieHeader = GetCookieHeader();
            if(cookieHeader != null)
            {
                object requestPropertyObj;
                HttpRequestMessageProperty httpRequestProperty;
                // An existing HTTP request property is reused, so headers already set on it are
                // kept.
                if(request.Properties.TryGetValue(HttpRequestMessageProperty.Name, out requestPropertyObj))
                {
                    httpRequestProperty = (HttpRequestMessageProperty)requestPropertyObj;
                }
                else
                {
                    httpRequestProperty = new HttpRequestMessageProperty();
                    request.Properties.Add(HttpRequestMessageProperty.Name, httpRequestProperty);
                }
                // Nothing is added when GetCookieHeader returns null.
                httpRequestProperty.Headers.Add("Cookie", cookieHeader);
            }
            return null;
        }

        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            // This registration is what makes BeforeSendRequest run for this endpoint's client.
            clientRuntime.MessageInspectors.Add(this);
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private string GetCookieHeader()
        {
            if (mCookiesToResend == null)
            {
                // The WCF operation context is checked first; when neither context is available,
                // the method returns null.
                if (OperationContext.Current != null)
                {
                    var httpRequest = (HttpRequestMessageProperty)OperationContext.Current.IncomingMessageProperties["httpRequest"];
                    if (null == httpRequest)
                    {
                        throw new InvalidOperationException("Method was called outside of http WCF call");
                    }
                    return httpRequest.Headers["Cookie"];
                }
                else if (HttpContext.Current != null)
                {
                    return HttpContext.Current.Request.Headers["Cookie"];
                }
            }
            else // cookies to resend were given in constructor, determine if we received some of these cookies then resend
            {
                var cookies = BaseInterfaces.Svc.CookieHelper.GetRequestCookies();
                if (cookies != null && cookies.Count > 0)
                {
                    var cookieHeaderBuilder = new StringBuilder();
                    bool resendCookieFound = false;
                    // Each matching cookie is appended in request order, joined by "; ", for
                    // example "sid=1; lang=en".
                    for (int i = 0; i < cookies.Count; i++)
                    {
                        var cookie = cookies[i];
                        if (mCookiesToResend.Contains(cookie.Name))
                        {
                            if(resendCookieFound)
                            {
                                cookieHeaderBuilder.Append("; ");
                            }
                            resendCookieFound = true;
                            AppendHttpCookie(cookieHeaderBuilder, cookie);
                        }
                    }
                    return cookieHeaderBuilder.ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Writes name=value, then adds $Path only for a path other than "/" and $Domain only when
        /// a domain is set. For a cookie sid with value 7 and path /app, this gives "sid=7;
        /// $Path=/app".
        /// </summary>
        private void AppendHttpCookie(StringBuilder cookieHeaderBuilder, HttpCookie cookie)
        {
            cookieHeaderBuilder.Append(cookie.Name).Append('=').Append(cookie.Value);
            if (!string.IsNullOrEmpty(cookie.Path) && "/" != cookie.Path)
            {
                cookieHeaderBuilder.Append("; $Path").Append('=').Append(cookie.Path);
            }
            if (!string.IsNullOrEmpty(cookie.Domain))
            {
                cookieHeaderBuilder.Append("; $Domain").Append('=').Append(cookie.Domain);
            }
        }
    }
}
