using System;

namespace Weltetra.TaldeRa.Core.Svc
{
	/// <summary>
	/// Password kept in client settings (user settings store it through XmlSerializer)
	/// </summary>
	public class Password
	{
		/// <summary>
		/// Password text
		/// </summary>
		public string PasswordText { get; set; }

		/// <summary>
		/// Constructor with empty password (for XML serialization)
		/// </summary>
		public Password()
		{
		}

		/// <summary>
		/// Creates password from its text
		/// </summary>
		public static explicit operator Password(string passwordText)
		{
			return new Password { PasswordText = passwordText };
		}
	}
}
