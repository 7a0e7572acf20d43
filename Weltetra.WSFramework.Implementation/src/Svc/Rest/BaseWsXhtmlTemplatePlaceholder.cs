using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Base implementation of generating XHTML page base on provided template
    /// </summary>
    public abstract class BaseWsXhtmlTemplatePlaceholder : IWsXhtmlTemplatePlaceholder
    {
        #region IXhtmlTemplatePlaceholder Implementations

        /// <summary>
        /// Initialize placeholder
        /// </summary>
        /// <param name="xhtmlTemplate">XHTML template</param>
        /// <param name="parameters"></param>
        public abstract void Init(string xhtmlTemplate, Dictionary<string, string> parameters);

        /// <summary>
        /// Apply placeholder replacement strategy
        /// </summary>
        /// <param name="obj">Object from placeholder that will be replaced</param>
        /// <param name="objTypeMetaInfo">Type meta information</param>
        /// <param name="output"></param>
        /// <param name="formType">XHTML form type</param>
        public abstract void Apply(object obj, ITypeMetaInfo objTypeMetaInfo, System.IO.TextWriter output, XhtmlFormType formType);

        #endregion IXhtmlTemplatePlaceholder Implementations


        /// <summary>
        /// A missing parameter throws KeyNotFoundException naming the placeholder from its
        /// attribute; a subclass without XhtmlTemplatePlaceholderAttribute would fail on the [0]
        /// index instead.
        /// </summary>
        protected string GetParamValue(Dictionary<string, string> parameters, string param)
        {
            string value;
            if (!parameters.TryGetValue(param, out value))
            {
                XhtmlTemplatePlaceholderAttribute attr = (XhtmlTemplatePlaceholderAttribute)this.GetType().GetCustomAttributes(typeof(XhtmlTemplatePlaceholderAttribute), false)[0];
                throw new KeyNotFoundException(string.Format("Missing requiered parameter '{0}' in {1} xhtml template placeholder", param, attr.Name));
            }

            return value;
        }

        /// <summary>
        /// Single-valued placeholders take their argument from the key "Param".
        /// </summary>
        protected string GetSingleParamValue(Dictionary<string, string> parameters)
        {
            return GetParamValue(parameters, "Param");
        }

        protected string ObjectToHtmlEncodedString(object value)
        {
            return HttpUtility.HtmlEncode(ObjectToString(value));
        }

        /// <summary>
        /// Null becomes the empty string, so missing values render as nothing rather than failing.
        /// </summary>
        protected string ObjectToString(object value)
        {
            if (value == null)
                return string.Empty;

            // A boxed DateTime? with a value boxes as a plain DateTime, so the cast below holds
            // for both.
            if ((value is DateTime) || (value is DateTime?))
            {
                DateTime date = (DateTime)value;
                // Convert in ISO 8601 format to UTC zone so SF client can parse it
                // Example date format: "2011-12-24T13:08:00.0000000Z"
                return date.ToUniversalTime().ToString("o");
            }

            return value.ToString();
        }

        /// <summary>
        /// The first LabelAttribute wins; without one the property name is used.
        /// </summary>
        protected string GetPropertyLabel(IPropertyMetaInfo itemPropMetaInfo)
        {
            var labelAttrs = ((IMetaInfo)itemPropMetaInfo).GetAttributes<LabelAttribute>();

            if (labelAttrs != null && labelAttrs.Count > 0)
            {
                // Label value could contain only first select selector pair and could be empty
                return HttpUtility.HtmlEncode(labelAttrs.First().Label);
            }

            // It is enough to encode only Label. Name could not contain dangeros chars.
            return HttpUtility.HtmlEncode(((IMetaInfo)itemPropMetaInfo).Name);
        }
    }
}
