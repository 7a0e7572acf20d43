// Stand-in for MailBee.NET (namespace MailBee), written from its callers in Weltetra.WSFramework.Implementation
// (Service/MailService.cs, Settings.cs); not the vendor's library.
namespace MailBee
{
    using System;
    using System.Text;

    /// <summary>
    /// Library-wide defaults that the settings fall back on.
    /// </summary>
    public static class Global
    {
        static Global()
        {
            DefaultEncoding = Encoding.UTF8;
            Pipelining = true;
            // Milliseconds; the same default as System.Net.Mail.SmtpClient.Timeout.
            DefaultTimeout = 100000;
        }

        public static Encoding DefaultEncoding { get; private set; }

        public static bool Pipelining { get; private set; }

        public static int DefaultTimeout { get; private set; }
    }

    /// <summary>
    /// A licence key was refused, or a licensed operation ran without an accepted key.
    /// </summary>
    public class MailBeeLicenseException : Exception
    {
        public MailBeeLicenseException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// The licence check. This replacement cannot verify any key, so it accepts none: setting a
    /// key leaves it unlicensed, and every licensed operation throws.
    /// </summary>
    internal static class LicenseCheck
    {
        /// <summary>
        /// A key this replacement cannot check is never accepted: it is dropped here, and every
        /// licensed operation then refuses through Demand.
        /// </summary>
        internal static void RefuseKey(string key)
        {
        }

        internal static void Demand(string component)
        {
            throw new MailBeeLicenseException(string.Format(
                "{0} needs a valid licence key; none has been accepted.", component));
        }
    }

    [Flags]
    public enum AuthenticationMethods
    {
        None = 0
    }

    [Flags]
    public enum AuthenticationOptions
    {
        None = 0
    }
}
