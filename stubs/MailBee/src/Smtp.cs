// Stand-in for MailBee.NET (namespace MailBee.SmtpMail), written from its callers in Weltetra.WSFramework.Implementation
// (Service/MailService.cs, Settings.cs); not the vendor's library.
namespace MailBee.SmtpMail
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Text;

    using MailBee.Mime;
    using NetMail = System.Net.Mail;

    /// <summary>
    /// Composes one message and sends it through System.Net.Mail to the first of
    /// <see cref="SmtpServers"/> that takes it. Sending is licensed: no key is accepted by this
    /// replacement, so <see cref="Send"/> stops at the licence check.
    /// </summary>
    public class Smtp : IDisposable
    {
        public Smtp()
        {
            SmtpServers = new List<SmtpServer>();
            DeliveryNotification = new DeliveryNotificationSettings();
            DirectSendDefaults = new DirectSendSettings();
            Log = new Logger();
            Message = new MailMessage();
            MaxThreadCount = 1;
            RequestEncoding = Global.DefaultEncoding;
            ResponseEncoding = Global.DefaultEncoding;
            ThrowExceptions = true;
        }

        /// <summary>
        /// Any key set here is refused (see LicenseCheck).
        /// </summary>
        public static string LicenseKey
        {
            set { LicenseCheck.RefuseKey(value); }
        }

        public List<SmtpServer> SmtpServers { get; private set; }

        public Smtp8bitDataConversion Conversion8BitTo7bit { get; set; }

        public DeliveryNotificationSettings DeliveryNotification { get; private set; }

        /// <summary>
        /// Settings for delivery straight to the recipients' servers; kept as set, since a message
        /// is only sent through <see cref="SmtpServers"/>.
        /// </summary>
        public DirectSendSettings DirectSendDefaults { get; private set; }

        public Logger Log { get; private set; }

        public int MaxThreadCount { get; set; }

        public Encoding RequestEncoding { get; set; }

        public Encoding ResponseEncoding { get; set; }

        public bool StopJobsOnError { get; set; }

        /// <summary>
        /// When false, a failed <see cref="Send"/> returns false instead of throwing (the licence
        /// check throws regardless).
        /// </summary>
        public bool ThrowExceptions { get; set; }

        public MailMessage Message { get; private set; }

        public string Charset
        {
            get { return Message.Charset; }
            set { Message.Charset = value; }
        }

        public EmailAddress From
        {
            get { return Message.From; }
        }

        public EmailAddressCollection To
        {
            get { return Message.To; }
        }

        public EmailAddressCollection Cc
        {
            get { return Message.Cc; }
        }

        public EmailAddressCollection Bcc
        {
            get { return Message.Bcc; }
        }

        public string Subject
        {
            get { return Message.Subject; }
            set { Message.Subject = value; }
        }

        public string BodyPlainText
        {
            get { return Message.BodyPlainText; }
            set { Message.BodyPlainText = value; }
        }

        public string BodyHtmlText
        {
            get { return Message.BodyHtmlText; }
            set { Message.BodyHtmlText = value; }
        }

        /// <summary>
        /// Sends <see cref="Message"/>. Throws <see cref="MailBeeLicenseException"/> before
        /// anything else, since no licence key has been accepted.
        /// </summary>
        public bool Send()
        {
            LicenseCheck.Demand("MailBee.SmtpMail.Smtp.Send");

            try
            {
                SendThroughServers();
                return true;
            }
            catch (Exception ex)
            {
                Log.WriteLine("Error: " + ex.Message);
                if (ThrowExceptions)
                {
                    throw;
                }
                return false;
            }
        }

        /// <summary>
        /// Tries the servers in order; a server that fails (connection, login, refusal) passes
        /// the message to the next, and the last failure is thrown.
        /// </summary>
        private void SendThroughServers()
        {
            if (SmtpServers.Count == 0)
            {
                throw new InvalidOperationException("No SMTP server is set.");
            }

            var message = Message.ToNetMailMessage();
            try
            {
                message.DeliveryNotificationOptions = DeliveryNotification.ToNetMailOptions();
                Exception lastError = null;
                foreach (var server in SmtpServers)
                {
                    try
                    {
                        SendThroughServer(server, message);
                        return;
                    }
                    catch (NetMail.SmtpFailedRecipientException ex)
                    {
                        // Some recipients refused but the message went to the others.
                        if (server.AllowRefusedRecipients && CountRefused(ex) < CountRecipients(message))
                        {
                            Log.WriteLine("Some recipients refused: " + ex.Message);
                            return;
                        }
                        throw;
                    }
                    catch (NetMail.SmtpException ex)
                    {
                        Log.WriteLine(string.Format("{0}:{1} failed: {2}", server.Name, server.Port, ex.Message));
                        lastError = ex;
                    }
                }
                throw lastError;
            }
            finally
            {
                // The attachments belong to Message, not to the sent copy.
                message.Attachments.Clear();
                message.Dispose();
            }
        }

        private void SendThroughServer(SmtpServer server, NetMail.MailMessage message)
        {
            if (!string.IsNullOrEmpty(server.Proxy.Name))
            {
                throw new NotSupportedException("Sending through a proxy is not supported by System.Net.Mail.");
            }

            using (var client = new NetMail.SmtpClient(server.Name, server.Port))
            {
                client.Timeout = server.Timeout;
                client.EnableSsl = server.SslMode == Security.SslStartupMode.UseStartTls;
                if (!string.IsNullOrEmpty(server.AccountName))
                {
                    client.Credentials = new NetworkCredential(server.AccountName, server.Password);
                }
                if (server.SslCertificates.Client != null)
                {
                    client.ClientCertificates.Add(server.SslCertificates.Client.X509);
                }

                Log.WriteLine(string.Format("Sending to {0}:{1}", server.Name, server.Port));
                client.Send(message);
                Log.WriteLine("Sent");
            }
        }

        private static int CountRefused(NetMail.SmtpFailedRecipientException ex)
        {
            var many = ex as NetMail.SmtpFailedRecipientsException;
            return many != null ? many.InnerExceptions.Length : 1;
        }

        private static int CountRecipients(NetMail.MailMessage message)
        {
            return message.To.Count + message.CC.Count + message.Bcc.Count;
        }

        public void Dispose()
        {
            Message.Dispose();
        }
    }

    /// <summary>
    /// One SMTP server to send through. Pipelining, connection/session limits, pause, HELO domain,
    /// extended options and login-failure handling are kept as set; System.Net.Mail manages
    /// those itself.
    /// </summary>
    public class SmtpServer
    {
        public SmtpServer()
        {
            AllowRefusedRecipients = true;
            MaxConnectionCount = -1;
            MaxSendPerSessionCount = -1;
            Pipelining = Global.Pipelining;
            Port = 25;
            Timeout = Global.DefaultTimeout;
            Proxy = new Proxy.ProxyServer();
            SslCertificates = new Security.SslCertificates();
        }

        public string AccountName { get; set; }

        public bool AllowRefusedRecipients { get; set; }

        public AuthenticationMethods AuthMethods { get; set; }

        public AuthenticationOptions AuthOptions { get; set; }

        public string HelloDomain { get; set; }

        public bool IgnoreLoginFailure { get; set; }

        public int MaxConnectionCount { get; set; }

        public int MaxSendPerSessionCount { get; set; }

        /// <summary>
        /// Host name of the server.
        /// </summary>
        public string Name { get; set; }

        public string Password { get; set; }

        public int PauseInterval { get; set; }

        public bool Pipelining { get; set; }

        public int Port { get; set; }

        public ExtendedSmtpOptions SmtpOptions { get; set; }

        public Security.SslStartupMode SslMode { get; set; }

        public Security.SecurityProtocol SslProtocol { get; set; }

        /// <summary>
        /// Milliseconds.
        /// </summary>
        public int Timeout { get; set; }

        public Proxy.ProxyServer Proxy { get; private set; }

        public Security.SslCertificates SslCertificates { get; private set; }
    }

    /// <summary>
    /// Delivery status notification request (DSN).
    /// </summary>
    public class DeliveryNotificationSettings
    {
        internal DeliveryNotificationSettings()
        {
        }

        public DsnNotifyCondition NotifyCondition { get; set; }

        /// <summary>
        /// Kept as set; System.Net.Mail does not send the RET parameter.
        /// </summary>
        public DsnReturnPortion ReturnPortion { get; set; }

        internal NetMail.DeliveryNotificationOptions ToNetMailOptions()
        {
            var options = NetMail.DeliveryNotificationOptions.None;
            if ((NotifyCondition & DsnNotifyCondition.Never) != 0)
            {
                options |= NetMail.DeliveryNotificationOptions.Never;
            }
            if ((NotifyCondition & DsnNotifyCondition.Success) != 0)
            {
                options |= NetMail.DeliveryNotificationOptions.OnSuccess;
            }
            if ((NotifyCondition & DsnNotifyCondition.Failure) != 0)
            {
                options |= NetMail.DeliveryNotificationOptions.OnFailure;
            }
            if ((NotifyCondition & DsnNotifyCondition.Delay) != 0)
            {
                options |= NetMail.DeliveryNotificationOptions.Delay;
            }
            return options;
        }
    }

    public class DirectSendSettings
    {
        internal DirectSendSettings()
        {
            Pipelining = Global.Pipelining;
            Timeout = Global.DefaultTimeout;
        }

        public string HelloDomain { get; set; }

        public bool Pipelining { get; set; }

        public ExtendedSmtpOptions SmtpOptions { get; set; }

        public int Timeout { get; set; }
    }

    [Flags]
    public enum DsnNotifyCondition
    {
        NotSpecified = 0,
        Never = 1,
        Success = 2,
        Failure = 4,
        Delay = 8
    }

    public enum DsnReturnPortion
    {
        NotSpecified = 0
    }

    [Flags]
    public enum ExtendedSmtpOptions
    {
        None = 0
    }

    public enum Smtp8bitDataConversion
    {
        /// <summary>
        /// Kept as set; System.Net.Mail picks the transfer encoding itself.
        /// </summary>
        None = 0
    }
}
