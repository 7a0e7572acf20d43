/*
 * A mail to be sent, with its sender, subject, To, Cc and Bcc address lists, and plain-text and
 * HTML bodies. Attachments are added from a file path, with an optional name, or from a named
 * stream. Each add returns an IWSMailAttachment.
 */
using System.Collections.Generic;
using System.IO;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSMailMessage
    {
        string From { get; set; }

        string Subject { get; set; }

        IList<string> To { get; set; }

        IList<string> Cc { get; set; }

        IList<string> Bcc { get; set; }

        string BodyPlainText { get; set; }

        string BodyHtmlText { get; set; }

        IWSMailAttachment AddAttachment(string filePath);

        IWSMailAttachment AddAttachment(string attachmentName, string filePath);

        IWSMailAttachment AddAttachment(string attachmentName, Stream attachmentStream);

        IList<IWSMailAttachment> Attachments { get; }
    }
}
