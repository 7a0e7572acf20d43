/*
 * Writes the HtmlPermissions text of a RestEntityBase into the template where the
 * DynamicValidationSettings placeholder appears; Init takes no parameters.
 */
using System.Collections.Generic;
using System.IO;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    [XhtmlTemplatePlaceholder("DynamicValidationSettings")]
    public class DynamicValidationSettingsXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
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
            // Any other object type yields null here, and nothing is written for it.
            RestEntityBase entity = obj as RestEntityBase;
            // Casting to object makes this a plain reference comparison, so any equality operator
            // overloaded on the entity type is bypassed.
            if (null != (object)entity)
                output.Write(entity.HtmlPermissions);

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
