/*
 * Renders every link of an IRestEntityBase as an HTML anchor, one per output line, where the Links
 * placeholder appears; Init takes no parameters and objects of other types produce no output.
 */
using System.Collections.Generic;
using System.IO;
using System.Web;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    [XhtmlTemplatePlaceholder("Links")]
    public class LinksXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
    {
        #region IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Initialize placeholder
        /// </summary>
        /// <param name="template">XHTML template</param>
        /// <param name="parameters"></param>
        public override void Init(string template, Dictionary<string, string> parameters)
        {
        }

        /// <summary>
        /// Apply placeholder replacement strategy
        /// </summary>
        public override void Apply(object obj, ITypeMetaInfo objTypeMetaInfo, TextWriter output, XhtmlFormType formType)
        {
            // A null obj or an object of another type gives null here, and the loop is skipped.
            var restEntityBase = (obj as IRestEntityBase);
            if (null != (object)restEntityBase)
            {
                // Link text falls back from DisplayName to Name to Type and is HTML-encoded; the
                // href comes already encoded from GetEncodedHref, and the "Link" fallback applies
                // only to the encoded result.
                foreach (var link in restEntityBase.LinkList)
                    output.WriteLine(string.Format("<a href='{0}'>{1}</a>", link.GetEncodedHref(), HttpUtility.HtmlEncode(link.DisplayName ?? link.Name ?? link.Type) ?? "Link"));
            }

            // Both obj and output must be non-null, or the call ends in ArgumentNullException.
            if (obj == null)
            {
                throw new System.ArgumentNullException("obj");
            }

            if (output == null)
            {
                throw new System.ArgumentNullException("output");
            }
        }
        #endregion IXhtmlTemplatePlaceholder Implementations
    }
}
