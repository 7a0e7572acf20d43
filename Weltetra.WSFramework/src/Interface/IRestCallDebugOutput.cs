/*
 * Component that collects a REST call's request, response and named text values, and renders them
 * as HTML to a TextWriter.
 */
using System.IO;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Debug logging.
    /// </summary>
    public interface IRestCallDebugOutput : IComponent
    {
        void SetRequest(IRestData request);

        void SetResponse(IRestData request);

        void Write(string name, string value);

        void BuildHtml(TextWriter responseWriter);
    }
}
