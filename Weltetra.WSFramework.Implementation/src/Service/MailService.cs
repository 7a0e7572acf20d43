/*
 * Sends e-mail through the MailBee SMTP library, using connection, logging and delivery settings
 * read from Settings.Mailer.Smtp. Each Send builds a freshly configured Smtp object with
 * CreateMailer, copies the message's sender, subject, recipients, bodies and attachments onto it,
 * sends it and disposes it. Messages can also be collected per thread with Enqueue and sent later,
 * in order, by SendQueue. SendQueue sees only messages enqueued on the thread that calls it,
 * because the queue is thread-static.
 */
using System;
using System.Collections.Generic;

using Weltetra.WSFramework.Components.MailService;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using MailBee.Mime;
using MailBee.SmtpMail;

namespace WelteTra.WSFramework.Service
{
    [Component]
    public class MailService : IService, IWSMailService
    {
        /// <summary>
        /// Runs once before the type is first used, so the MailBee license keys are in place before
        /// CreateMailer creates any Smtp object.
        /// </summary>
        static MailService()
        {
            MailBee.SmtpMail.Smtp.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
            MailBee.Security.Powerup.LicenseKey = "YOUR-MAILBEE-LICENSE-KEY";
        }

        /// <summary>
        /// Builds a new Smtp with a single server entry and every option copied from settings. The
        /// caller owns the returned object and must dispose it, as Send does with its using block.
        /// </summary>
        protected Smtp CreateMailer()
        {
            Smtp smtp = new Smtp();
            // If reading a setting or loading the certificate throws, the catch below disposes the
            // half-configured Smtp and then rethrows, so the object is not leaked.
            try
            {
                SmtpServer smtpServer = new SmtpServer();
                smtpServer.AccountName = Settings.Mailer.Smtp.AccountName;
                smtpServer.AllowRefusedRecipients = Settings.Mailer.Smtp.AllowRefusedRecipients;
                smtpServer.AuthMethods = Settings.Mailer.Smtp.AuthMethods;
                smtpServer.AuthOptions = Settings.Mailer.Smtp.AuthOptions;
                smtpServer.HelloDomain = Settings.Mailer.Smtp.HelloDomain;
                smtpServer.IgnoreLoginFailure = Settings.Mailer.Smtp.IgnoreLoginFailure;
                smtpServer.MaxConnectionCount = Settings.Mailer.Smtp.MaxConnectionCount;
                smtpServer.MaxSendPerSessionCount = Settings.Mailer.Smtp.MaxSendPerSessionCount;
                smtpServer.Name = Settings.Mailer.Smtp.Server;
                smtpServer.Password = Settings.Mailer.Smtp.Password;
                smtpServer.PauseInterval = Settings.Mailer.Smtp.PauseInterval;
                smtpServer.Pipelining = Settings.Mailer.Smtp.Pipelining;
                smtpServer.Port = Settings.Mailer.Smtp.Port;
                smtpServer.SmtpOptions = Settings.Mailer.Smtp.SmtpOptions;
                smtpServer.SslMode = Settings.Mailer.Smtp.SslMode;
                smtpServer.SslProtocol = Settings.Mailer.Smtp.SslProtocol;
                smtpServer.Timeout = Settings.Mailer.Smtp.Timeout;
                // SmtpServer.Proxy
                smtpServer.Proxy.AccountName = Settings.Mailer.Smtp.Proxy.AccountName;
                smtpServer.Proxy.Name = Settings.Mailer.Smtp.Proxy.Server;
                smtpServer.Proxy.Password = Settings.Mailer.Smtp.Proxy.Password;
                smtpServer.Proxy.Port = Settings.Mailer.Smtp.Proxy.Port;
                smtpServer.Proxy.Protocol = Settings.Mailer.Smtp.Proxy.Protocol;
                smtpServer.Proxy.StringEncoding = Settings.Mailer.Smtp.Proxy.StringEncoding;
                // SmtpServer.SslCertificates
                smtpServer.SslCertificates.AutoValidation = Settings.Mailer.Smtp.CertificateAutoValidation;
                // A client certificate is loaded only when a file path is configured. With a null
                // or empty path no client certificate is set, and only AutoValidation governs the
                // certificate handling.
                if (!string.IsNullOrEmpty(Settings.Mailer.Smtp.ClientCertificate.FilePath))
                {
                    MailBee.Security.Certificate cert = new MailBee.Security.Certificate(
                        Settings.Mailer.Smtp.ClientCertificate.FilePath,
                        Settings.Mailer.Smtp.ClientCertificate.FileType,
                        Settings.Mailer.Smtp.ClientCertificate.Password);
                    smtpServer.SslCertificates.Client = cert;
                }
                smtp.SmtpServers.Add(smtpServer);

                // Smtp.
                smtp.Conversion8BitTo7bit = Settings.Mailer.Smtp.Conversion8BitTo7bit;
                smtp.DeliveryNotification.NotifyCondition = Settings.Mailer.Smtp.Dsn.NotifyCondition;
                smtp.DeliveryNotification.ReturnPortion = Settings.Mailer.Smtp.Dsn.ReturnPortion;
                // The direct-send defaults reuse the relay server's hello domain, pipelining,
                // options and timeout, so both delivery paths use the same values.
                smtp.DirectSendDefaults.HelloDomain = Settings.Mailer.Smtp.HelloDomain;
                smtp.DirectSendDefaults.Pipelining = Settings.Mailer.Smtp.Pipelining;
                smtp.DirectSendDefaults.SmtpOptions = Settings.Mailer.Smtp.SmtpOptions;
                smtp.DirectSendDefaults.Timeout = Settings.Mailer.Smtp.Timeout;
                smtp.Charset = Settings.Mailer.Smtp.Charset;
                smtp.Log.Enabled = Settings.Mailer.Smtp.Log.Enabled;
                smtp.Log.DisableOnException = Settings.Mailer.Smtp.Log.DisableOnException;
                smtp.Log.FileEncoding = Settings.Mailer.Smtp.Log.FileEncoding;
                smtp.Log.Filename = Settings.Mailer.Smtp.Log.FileName;
                smtp.Log.Format = Settings.Mailer.Smtp.Log.Format;
                smtp.Log.HidePasswords = Settings.Mailer.Smtp.Log.HidePasswords;
                smtp.Log.KeepLogFileOpen = Settings.Mailer.Smtp.Log.KeepLogFileOpen;
                smtp.Log.LogDnsQueryBody = Settings.Mailer.Smtp.Log.LogDnsQueryBody;
                smtp.Log.MaxSize = Settings.Mailer.Smtp.Log.MaxSize;
                smtp.Log.MemoryLog = Settings.Mailer.Smtp.Log.MemoryLog;
                smtp.Log.OldFilename = Settings.Mailer.Smtp.Log.OldFileName;
                smtp.MaxThreadCount = Settings.Mailer.Smtp.MaxThreadCount;
                smtp.RequestEncoding = Settings.Mailer.Smtp.RequestEncoding;
                smtp.ResponseEncoding = Settings.Mailer.Smtp.ResponseEncoding;
                smtp.StopJobsOnError = Settings.Mailer.Smtp.StopJobsOnError;
                smtp.ThrowExceptions = Settings.Mailer.Smtp.ThrowExceptions;
                // This sender from settings is only the default; FillMessageToSmtp replaces it
                // when the message carries its own non-empty From.
                smtp.From.AsString = Settings.Mailer.Smtp.From;
            }
            catch (Exception)
            {
                smtp.Dispose();
                throw;
            }

            return smtp;
        }

        #region IService Members

        void IService.StartService()
        {
        }

        void IService.StopService()
        {
        }

        #endregion

        #region IWSMailService Members

        /// <summary>
        /// Returns a new, empty message on each call. Nothing is queued or sent until the message
        /// is passed to Send or Enqueue.
        /// </summary>
        public IWSMailMessage CreateMail()
        {
            return new Weltetra.WSFramework.Components.MailService.MailMessage();
        }


        /// <summary>
        /// Each call gets its own Smtp from CreateMailer, and the using block disposes it even when
        /// filling or sending throws. No mailer state is carried from one message to the next.
        /// </summary>
        public void Send(IWSMailMessage message)
        {
            using (Smtp smtp = CreateMailer())
            {
                FillMessageToSmtp(smtp, message);
                smtp.Send();
            }
        }

        /// <summary>
        /// ThreadStatic gives each thread its own queue, which starts as null on every thread.
        /// Messages enqueued on one thread are therefore invisible to SendQueue on another thread.
        /// </summary>
        [ThreadStatic]
        private static Queue<IWSMailMessage> MessageQueue;

        public void Enqueue(IWSMailMessage message)
        {
            // The queue is created lazily the first time this thread enqueues, because a
            // ThreadStatic field is not initialized for each new thread.
            if (MessageQueue == null)
            {
                InitMessageQueue();
            }
            MessageQueue.Enqueue(message);
        }

        public void SendQueue()
        {
            // Nothing was ever enqueued on this thread, so there is nothing to send.
            if (MessageQueue == null)
            {
                return;
            }
            while (MessageQueue.Count > 0)
            {
                // The message is peeked before sending and dequeued only afterwards. If Send
                // throws, the failed message stays at the head of the queue and the rest stay
                // behind it. For example, with A, B, C queued and B failing, only A is removed,
                // and a later SendQueue call starts again with B.
                Send(MessageQueue.Peek());
                MessageQueue.Dequeue();
            }
            MessageQueue.Clear();
        }

        private void InitMessageQueue()
        {
            MessageQueue = new Queue<IWSMailMessage>();
        }

        #endregion


        /// <summary>
        /// Copies the message onto the Smtp object. Subject and bodies are assigned only when
        /// non-empty, so an empty value leaves the Smtp default in place instead of overwriting it.
        /// </summary>
        private void FillMessageToSmtp(Smtp smtp, IWSMailMessage message)
        {
            if (!string.IsNullOrEmpty(message.From))
            {
                smtp.From.AsString = message.From;
            }

            if (!string.IsNullOrEmpty(message.Subject))
            {
                smtp.Subject = message.Subject;
            }
            // AddFromString parses each recipient string. Recipients accumulate across the To, Cc
            // and Bcc lists.
            foreach (string s in message.To)
            {
                smtp.To.AddFromString(s);
            }
            foreach (string s in message.Cc)
            {
                smtp.Cc.AddFromString(s);
            }
            foreach (string s in message.Bcc)
            {
                smtp.Bcc.AddFromString(s);
            }
            if (!string.IsNullOrEmpty(message.BodyPlainText))
            {
                smtp.BodyPlainText = message.BodyPlainText;
            }
            if (!string.IsNullOrEmpty(message.BodyHtmlText))
            {
                smtp.BodyHtmlText = message.BodyHtmlText;
            }
            // Attachments are added last. An attachment with no content throws here, before
            // smtp.Send runs, so nothing is sent for that message.
            AddAttachments(smtp, message);
        }

        /// <summary>
        /// For each attachment a non-null stream takes precedence over a file path. When neither is
        /// present, an InvalidOperationException naming the attachment stops the loop.
        /// </summary>
        private void AddAttachments(Smtp smtp, IWSMailMessage message)
        {
            foreach (MailAttachment attach in message.Attachments)
            {
                // predpokladam ze Stream nie je prazdny..
                if (attach.Stream != null)
                {
                    // Stream attachments are added with no content type, no extra headers, default
                    // options and no transfer encoding; only the given name is set.
                    smtp.Message.Attachments.Add(attach.Stream, attach.Name,
                        String.Empty, null, null, NewAttachmentOptions.None, MailTransferEncoding.None); // pripoji prilohu z streamu...
                }
                else if (!string.IsNullOrEmpty(attach.FilePath))
                {
                    smtp.Message.Attachments.Add(attach.FilePath, attach.Name); // priloha z disku
                }
                else
                {
                    // nie je ani stream ani nazov suboru
                    throw new InvalidOperationException("No content for attachment '" + attach.Name + "'.");
                }
            }
        }
    }
}
