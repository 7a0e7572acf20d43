/*
 * Finds the cookies of the current request, wherever it is handled: a WCF operation carrying an
 * HTTP request property, an ASP.NET request, or a DummyRequestContext, tried in that order. The
 * Try methods return null when no source applies, and GetRequestCookies throws instead.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Web;
using Weltetra.WSFramework.BaseInterfaces.Svc.Wcf;

namespace Weltetra.WSFramework.BaseInterfaces.Svc
{
	public static class CookieHelper
	{
		public static HttpCookieCollection GetRequestCookies()
		{
			var cookies = TryGetRequestCookies();
			if (cookies == null)
			{
				throw new InvalidOperationException("Unbale to resolve http cookies");
			}
			return cookies;
		}

		public static HttpCookieCollection TryGetRequestCookies()
		{
			// The WCF context only counts when its incoming message has an HTTP request property;
			// without that check, non-HTTP operations would pass through to WcfCookieParser.
			if (OperationContext.Current != null
				&& OperationContext.Current.IncomingMessageProperties.ContainsKey(HttpRequestMessageProperty.Name))
			{
				return WcfCookieParser.GetRequestCookies();
			}

			if (HttpContext.Current != null)
			{
				return HttpContext.Current.Request.Cookies;
			}

			if (DummyRequestContext.Current != null)
			{
				return DummyRequestContext.Current.Cookies;
			}

			return null;
		}

		public static string TryGetRequestCookieValue(string cookie)
		{
			var cookies = TryGetRequestCookies();
			if (cookies == null)
			{
				return null;
			}
			// Returns null both when no cookie source exists and when the named cookie is absent.
			var httpCookie = cookies[cookie];
			return httpCookie == null ? null : httpCookie.Value;
		}
	}
}
