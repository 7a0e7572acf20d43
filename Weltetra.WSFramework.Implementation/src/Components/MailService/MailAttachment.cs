/*
 * Carries one mail attachment as a name, a content stream and a file path; code outside this
 * assembly can read the name but can set only the stream and the path.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using System.IO;
using System.ServiceModel;
using Weltetra.WSFramework.Service;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Transaction;
using Weltetra.WSFramework.Components;
using Weltetra.Component;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Components.MailService
{
    public class MailAttachment : IWSMailAttachment
    {
        public string Name { get; internal set; }

        public Stream Stream { get; set; }
        public string FilePath { get; set; }

    }
}
