// Stand-in for MailBee.NET (namespace MailBee.Mime), written from its callers in Weltetra.WSFramework.Implementation
// (Service/MailService.cs, Settings.cs); not the vendor's library.
namespace MailBee.Mime
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Text;
    using NetMail = System.Net.Mail;

    [Flags]
    public enum NewAttachmentOptions
    {
        None = 0
    }

    public enum MailTransferEncoding
    {
        /// <summary>
        /// System.Net.Mail picks the encoding (base64 for attachments).
        /// </summary>
        None = 0
    }

    /// <summary>
    /// One address in the form "Name &lt;user@host&gt;" or "user@host".
    /// </summary>
    public class EmailAddress
    {
        internal EmailAddress()
        {
        }

        public string AsString { get; set; }
    }

    /// <summary>
    /// Recipients; each string added may hold several comma-separated addresses.
    /// </summary>
    public class EmailAddressCollection
    {
        private readonly List<string> mAddresses = new List<string>();

        internal EmailAddressCollection()
        {
        }

        public void AddFromString(string addresses)
        {
            mAddresses.Add(addresses);
        }

        internal void CopyTo(NetMail.MailAddressCollection target)
        {
            foreach (var addresses in mAddresses)
            {
                target.Add(addresses);
            }
        }
    }

    /// <summary>
    /// Attachments of a message. File attachments are opened here and closed when the message is
    /// disposed; a stream passed in stays the caller's and is not closed.
    /// </summary>
    public class AttachmentCollection : IDisposable
    {
        private readonly List<NetMail.Attachment> mAttachments = new List<NetMail.Attachment>();
        private readonly List<NetMail.Attachment> mOwnedAttachments = new List<NetMail.Attachment>();

        internal AttachmentCollection()
        {
        }

        /// <summary>
        /// Headers of the attachment's own MIME part cannot be set through System.Net.Mail, so
        /// any given are refused.
        /// </summary>
        public void Add(Stream data, string targetFilename, string contentId, string contentType, NameValueCollection headers, NewAttachmentOptions options, MailTransferEncoding mailEncoding)
        {
            if (headers != null && headers.Count > 0)
            {
                throw new NotSupportedException("Attachment headers are not supported by System.Net.Mail.");
            }
            var attachment = string.IsNullOrEmpty(contentType)
                ? new NetMail.Attachment(data, targetFilename)
                : new NetMail.Attachment(data, targetFilename, contentType);
            if (!string.IsNullOrEmpty(contentId))
            {
                attachment.ContentId = contentId;
            }
            mAttachments.Add(attachment);
        }

        public void Add(string filename, string targetFilename)
        {
            var attachment = new NetMail.Attachment(filename);
            if (!string.IsNullOrEmpty(targetFilename))
            {
                attachment.Name = targetFilename;
            }
            mAttachments.Add(attachment);
            mOwnedAttachments.Add(attachment);
        }

        internal void CopyTo(NetMail.AttachmentCollection target)
        {
            foreach (var attachment in mAttachments)
            {
                target.Add(attachment);
            }
        }

        public void Dispose()
        {
            foreach (var attachment in mOwnedAttachments)
            {
                attachment.Dispose();
            }
            mOwnedAttachments.Clear();
            mAttachments.Clear();
        }
    }

    /// <summary>
    /// The message being composed; <see cref="ToNetMailMessage"/> builds the System.Net.Mail
    /// message that is sent.
    /// </summary>
    public class MailMessage : IDisposable
    {
        internal MailMessage()
        {
            From = new EmailAddress();
            To = new EmailAddressCollection();
            Cc = new EmailAddressCollection();
            Bcc = new EmailAddressCollection();
            Attachments = new AttachmentCollection();
            Charset = "utf-8";
        }

        public EmailAddress From { get; private set; }

        public EmailAddressCollection To { get; private set; }

        public EmailAddressCollection Cc { get; private set; }

        public EmailAddressCollection Bcc { get; private set; }

        public string Subject { get; set; }

        public string BodyPlainText { get; set; }

        public string BodyHtmlText { get; set; }

        public string Charset { get; set; }

        public AttachmentCollection Attachments { get; private set; }

        /// <summary>
        /// With both bodies the plain text is the body and the HTML an alternative view; with only
        /// HTML the body is HTML. Disposing the result does not close the attachments.
        /// </summary>
        internal NetMail.MailMessage ToNetMailMessage()
        {
            var encoding = string.IsNullOrEmpty(Charset) ? Global.DefaultEncoding : Encoding.GetEncoding(Charset);
            var message = new NetMail.MailMessage();
            if (!string.IsNullOrEmpty(From.AsString))
            {
                message.From = new NetMail.MailAddress(From.AsString);
            }
            To.CopyTo(message.To);
            Cc.CopyTo(message.CC);
            Bcc.CopyTo(message.Bcc);
            message.Subject = Subject;
            message.SubjectEncoding = encoding;
            message.BodyEncoding = encoding;
            message.HeadersEncoding = encoding;
            if (BodyPlainText != null)
            {
                message.Body = BodyPlainText;
                if (BodyHtmlText != null)
                {
                    message.AlternateViews.Add(NetMail.AlternateView.CreateAlternateViewFromString(BodyHtmlText, encoding, "text/html"));
                }
            }
            else if (BodyHtmlText != null)
            {
                message.Body = BodyHtmlText;
                message.IsBodyHtml = true;
            }
            Attachments.CopyTo(message.Attachments);
            return message;
        }

        public void Dispose()
        {
            Attachments.Dispose();
        }
    }
}
