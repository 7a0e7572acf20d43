/*
 * Carries the sender, subject, recipient lists, plain-text and HTML bodies and attachments of one
 * outgoing mail. The constructor gives every list an empty instance, so callers can add to them at
 * once, though the public setters still allow replacing them. Each AddAttachment overload builds
 * its attachment through the overridable CreateAttachment, fills in either a file path or a
 * stream, appends it to Attachments and hands it back for further settings.
 */
using System.Collections.Generic;
using Weltetra.WSFramework.Interface;
using System.IO;

namespace Weltetra.WSFramework.Components.MailService
{
    public class MailMessage:IWSMailMessage
    {
        public MailMessage()
        {
            To = new List<string>();
            Cc = new List<string>();
            Bcc = new List<string>();
            Attachments = new List<IWSMailAttachment>();
        }

        #region IWSMailMessage Members

       

 
        public string From
        {
            get;
            set;
        }

       
        public string Subject
        {
            get;
            set;
        }

       

        public IList<string> To
        {
            get;
            set;
        }

      
        public IList<string> Cc
        {
            get;
            set;
        }

        
        public IList<string> Bcc
        {
            get;
            set;
        }

        
        public string BodyPlainText
        {
            get;
            set;
        }

       
        public string BodyHtmlText
        {
            get;
            set;
        }

        
        public IList<IWSMailAttachment> Attachments
        {
            get;
            set;
        }

        
        public IWSMailAttachment AddAttachment(string filePath)
        {
            // The display name is the last segment of the path, e.g. "reports/q1.pdf" gives
            // "q1.pdf".
            return AddAttachment(Path.GetFileName(filePath), filePath);
        }

        public IWSMailAttachment AddAttachment(string attachmentName, string filePath)
        {
            MailAttachment attachment = CreateAttachment(attachmentName);
            attachment.FilePath = filePath;
            this.Attachments.Add(attachment);
            return attachment;
        }

        public IWSMailAttachment AddAttachment(string attachmentName, Stream attachmentStream)
        {
            MailAttachment attachment = CreateAttachment(attachmentName);
            attachment.Stream = attachmentStream;
            this.Attachments.Add(attachment);
            return attachment;
        }

        /// <summary>
        /// Overrides can return a subclass; the result must not be null, since the callers set a
        /// property on it right away.
        /// </summary>
        protected virtual MailAttachment CreateAttachment(string attachmentName)
        {
            return new MailAttachment() { Name = attachmentName };
        }

        #endregion
    }
}
