/*
 * Writes the application setting named "BaseUrl" into the template output wherever the BaseUrl
 * placeholder appears; it needs no template parameters and ignores the bound object, its metadata
 * and the form type.
 */
using System.Collections.Generic;
using System.IO;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Settings;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// BaseUrl XHTML template placeholder
    /// </summary>
    [Component]
    [XhtmlTemplatePlaceholder("BaseUrl")]
    public class BaseUrlXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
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

        /// <summary>Apply placeholder replacement strategy</summary>
        public override void Apply(object obj, ITypeMetaInfo objTypeMetaInfo, TextWriter output, XhtmlFormType formType)
        {
            // Only the writer is required, because nothing is read from obj.
            if (output == null)
            {
                throw new System.ArgumentNullException("output");
            }

            // The setting value is written as it is, with no HTML encoding, so whatever the
            // setting holds becomes part of the markup.
            output.Write(WSApplicationSettings.GetAppSettingValue("BaseUrl"));
        }

        #endregion IXhtmlTemplatePlaceholder Implementations
    }
}
