using System;
using System.Collections.Generic;
using System.IO;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Xhtml template placeholder for inline text placeholders
    /// </summary>
    [Component]
    [XhtmlTemplatePlaceholder("ConstStr")]
    public class ConstStrXhtmlTemplatePlaceholder : BaseWsXhtmlTemplatePlaceholder
    {
        /// <summary>
        /// Initialize placeholder
        /// </summary>
        /// <param name="xhtmlTemplate">XHTML template</param>
        /// <param name="parameters"></param>
        public override void Init(string xhtmlTemplate, Dictionary<string, string> parameters)
        {
            // An empty template is rejected here, unlike the other placeholders that ignore the
            // template.
            if (string.IsNullOrEmpty(xhtmlTemplate))
                throw new ArgumentNullException("xhtmlTemplate");

            if (parameters == null)
                throw new ArgumentNullException("parameters");

            // The indexer throws KeyNotFoundException without the placeholder name when "Param" is
            // absent.
            mValue = parameters["Param"];
        }

        /// <summary>
        /// Apply placeholder replacement strategy
        /// </summary>
        /// <param name="obj">Object from placeholder that will be replaced</param>
        /// <param name="objTypeMetaInfo">Type meta information</param>
        /// <param name="output"></param>
        /// <param name="formType">XHTML form type</param>
        public override void Apply(object obj, ITypeMetaInfo objTypeMetaInfo, System.IO.TextWriter output, XhtmlFormType formType)
        {
            // The constant is written as given, without HTML encoding, so template markup in it
            // passes through.
            output.Write(mValue);
        }

        private string mValue;
    }
}
