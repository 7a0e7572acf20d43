/*
 * Writes the value of one property of the bound object, HTML-encoded, where the PropertyValue
 * placeholder appears. Init stores the property name from the required "Param" parameter, and
 * Apply reads it through a shared accessor provider taken from the component registry.
 */
using System.Collections.Generic;
using System.IO;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Xhtml template placeholder for property inline placeholders
    /// </summary>
    [Component]
    [XhtmlTemplatePlaceholder("PropertyValue")]
    public class PropertyValueXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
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

            // The accessor is resolved from the metadata's resolved type, so obj must be an
            // instance of that type.
            IPropertyAccessor prop = PropertyAccessorProvider.GetPropertyAccessor(objTypeMetaInfo.ResolvedType, mPropertyName);

            // A null value writes nothing, and a DateTime is written as UTC ISO 8601, for example
            // "2011-12-24T13:08:00.0000000Z".
            output.Write(ObjectToHtmlEncodedString(prop.GetValue(obj)));
        }

        #endregion IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Resolved when the type is first initialized, so the service must be registered before
        /// this class is first used.
        /// </summary>
        private static IPropertyAccessorProvider PropertyAccessorProvider = ComponentRegistryStorage.Instance.GetService<IPropertyAccessorProvider>();
    }
}
