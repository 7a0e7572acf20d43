// Stand-in for MailBee.NET (namespace MailBee.Proxy), written from its callers in Weltetra.WSFramework.Implementation
// (Service/MailService.cs, Settings.cs); not the vendor's library.
namespace MailBee.Proxy
{
    using System.Text;

    public enum ProxyProtocol
    {
        Socks5 = 0
    }

    /// <summary>
    /// The proxy to connect through. System.Net.Mail cannot use one, so sending refuses a server
    /// whose proxy <see cref="Name"/> is set.
    /// </summary>
    public class ProxyServer
    {
        internal ProxyServer()
        {
            StringEncoding = Global.DefaultEncoding;
        }

        public string AccountName { get; set; }

        public string Name { get; set; }

        public string Password { get; set; }

        public int Port { get; set; }

        public ProxyProtocol Protocol { get; set; }

        public Encoding StringEncoding { get; set; }
    }
}
