using System;
using System.DirectoryServices;
using System.Security.Principal;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Web;

namespace Weltetra.TaldeRa.Core.Svc
{
	public static class UserHelper
	{
		/// <summary>
		/// Gets user SID from login (in the format of DOMAIN\UserName).
		/// </summary>
		/// <param name="login">Login in format DOMAIN\UserName</param>
		/// <returns>SID</returns>
		public static string GetSidFromLogin(string login)
		{
			NTAccount account = new NTAccount(login);
			return account.Translate(typeof(SecurityIdentifier)).ToString();
		}

		/// <summary>
		/// Gets full name (FirstName LastName) of user from sid
		/// </summary>
		/// <param name="sid">SID</param>
		/// <returns>(FirstName LastName) of user</returns>
		public static string GetDisplayNameFromSid(string sid)
		{

			using (System.DirectoryServices.DirectorySearcher ds = new System.DirectoryServices.DirectorySearcher())
			{
				ds.Filter = String.Format("(objectSid={0})", EscapeLdapFilterValue(sid));
				ds.PropertiesToLoad.Add("objectSid");
				ds.PropertiesToLoad.Add("displayName");
				SearchResult result = ds.FindOne();
				if (result == null) return null;
				ResultPropertyValueCollection displayNames = result.Properties["displayName"];
				if (displayNames.Count == 0) return null;
				return displayNames[0].ToString();
			}

		}

		/// <summary>
		/// Escapes characters with special meaning in an LDAP search filter value
		/// </summary>
		private static string EscapeLdapFilterValue(string value)
		{
			if (value == null) return null;
			var sb = new StringBuilder(value.Length);
			foreach (var c in value)
			{
				switch (c)
				{
					case '\\': sb.Append(@"\5c"); break;
					case '*': sb.Append(@"\2a"); break;
					case '(': sb.Append(@"\28"); break;
					case ')': sb.Append(@"\29"); break;
					case '\0': sb.Append(@"\00"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Tries to retrieves current user principal identity. Returns null if not found.
		/// </summary>
		public static IIdentity TryGetCurrentIdentity()
		{
			IIdentity currentWindowsIdentity;
			if (ServiceSecurityContext.Current != null)
			{
				// if from WCF
				currentWindowsIdentity = ServiceSecurityContext.Current.PrimaryIdentity;
			}
			else if (HttpContext.Current != null)
			{
				// ASP.NET in httpcontext
				currentWindowsIdentity = HttpContext.Current.User.Identity;
			}
			else
			{
				// principal from Threadcontext or windows identity
				currentWindowsIdentity = Thread.CurrentPrincipal.Identity;
				if (currentWindowsIdentity == null)
				{
					currentWindowsIdentity = WindowsIdentity.GetCurrent();
				}
			}

			return currentWindowsIdentity;
		}
	}
}
