/*
 * A placeholder in an XHTML template. Init receives the template text and parameters, and Apply
 * writes an object, described by its type meta info, to the output for a form type.
 */
using System.Collections.Generic;
using System.IO;

using Weltetra.WSFramework.Attributes;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    public interface IWsXhtmlTemplatePlaceholder
    {
        void Init(string xhtmlTemplate, Dictionary<string, string> parameters);

        void Apply(object obj, Component.Interfaces.ITypeMetaInfo objTypeMetaInfo, TextWriter output, XhtmlFormType formType);
    }
}
