// Stand-in for MailBee.NET (namespace MailBee.Security), written from its callers in Weltetra.WSFramework.Implementation
// (Service/MailService.cs, Settings.cs); not the vendor's library.
namespace MailBee.Security
{
    using System;
    using System.Security.Cryptography.X509Certificates;

    /// <summary>
    /// The licence of the security add-on. Any key set here is refused (see LicenseCheck).
    /// </summary>
    public static class Powerup
    {
        public static string LicenseKey
        {
            set { LicenseCheck.RefuseKey(value); }
        }
    }

    public enum CertFileType
    {
        /// <summary>
        /// The format is read from the file (PFX/PKCS#12 or DER/PEM certificate).
        /// </summary>
        Auto = 0
    }

    /// <summary>
    /// A client certificate, loaded from its file when created.
    /// </summary>
    public class Certificate
    {
        public Certificate(string filePath, CertFileType fileType, string password)
        {
            X509 = new X509Certificate2(filePath, password);
        }

        internal X509Certificate2 X509 { get; private set; }
    }

    /// <summary>
    /// Certificates of a TLS connection. <see cref="AutoValidation"/> is kept as set; the server
    /// certificate is validated by .NET as usual.
    /// </summary>
    public class SslCertificates
    {
        internal SslCertificates()
        {
        }

        public CertificateValidationFlags AutoValidation { get; set; }

        public Certificate Client { get; set; }
    }

    [Flags]
    public enum CertificateValidationFlags
    {
        None = 0
    }

    public enum SslStartupMode
    {
        /// <summary>
        /// Plain connection.
        /// </summary>
        None = 0,
        /// <summary>
        /// STARTTLS after connecting (System.Net.Mail's EnableSsl).
        /// </summary>
        UseStartTls = 1
    }

    public enum SecurityProtocol
    {
        /// <summary>
        /// Whatever .NET negotiates.
        /// </summary>
        Auto = 0
    }
}
