/*
 * Writes the display label of one property of the bound object where the PropertyLabel placeholder
 * appears; the property name comes from the required "Param" parameter.
 */
using System.Collections.Generic;
using System.IO;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    [XhtmlTemplatePlaceholder("PropertyLabel")]
    public class PropertyLabelXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
    {
        public string mPropertyName;

        #region IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Initialize placeholder
        /// </summary>
        /// <param name="template">XHTML template</param>
        /// <param name="parameters"></param>
        public override void Init(string template, Dictionary<string, string> parameters)
        {
            if (parameters == null)
                throw new System.ArgumentNullException("parameters");

            // Throws KeyNotFoundException when the "Param" key is missing.
            mPropertyName = GetSingleParamValue(parameters);
        }

        /// <summary>
        /// Apply placeholder replacement strategy
        /// </summary>
        public override void Apply(object obj, ITypeMetaInfo objTypeMetaInfo, TextWriter output, XhtmlFormType formType)
        {
            if (obj == null)
            {
                throw new System.ArgumentNullException("obj");
            }

            if (output == null)
            {
                throw new System.ArgumentNullException("output");
            }

            // The property is looked up in the type metadata, not on the object instance.
            IPropertyMetaInfo propMetaInfo = objTypeMetaInfo.GetPropertyMetaInfo(mPropertyName);
            if (propMetaInfo == null)
            {
                // A template that names an unknown property fails here, with both the property
                // name and the type name in the message.
                throw new System.Exception(string.Format("Unable to find property '{0}' in '{1}' which is referenced in XHTML template", mPropertyName, ((IMetaInfo)objTypeMetaInfo).Name));
            }

            // Uses the first LabelAttribute's text when one is present, otherwise the property
            // name, HTML-encoded in both cases.
            output.Write(GetPropertyLabel(propMetaInfo));
        }

        #endregion IXhtmlTemplatePlaceholder Implementations
    }
}
