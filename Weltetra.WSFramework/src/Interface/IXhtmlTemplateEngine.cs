/*
 * A component that applies a template file to an object and writes the result for a form type.
 */
using Weltetra.WSFramework.Attributes;
using System.IO;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    public interface IXhtmlTemplateEngine : IMetaInterface,IComponent
    {
        void Apply(string templateFile, object obj, TextWriter output, XhtmlFormType formType);
    }
}
