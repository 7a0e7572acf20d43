/*
 * The callbacks a streaming XML processor makes on each registered listener. ProcessStart and
 * ProcessEnd come first and last. In between come element start, inner text, CDATA and element
 * end, each with the current element, its element path and a shared processing context.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Weltetra.WSFramework.StreamXmlProcessing;

namespace Weltetra.WSFramework.Interface
{
    public interface IWSXmlProcessorListener
    {
        /// <summary>
        /// Gets the processor it is being registered with, and returns a bool.
        /// </summary>
        bool ValidateRegistration(IWSXmlProcessor xmlProcessor);

        bool ProcessElement(LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext);

        bool ProcessInnerText(string text, LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext);

        bool ProcessCdata(string cdata, LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext);

        bool ProcessElementEnd(LightXmlElement element, ReadOnlyCollection<LightXmlElement> path, Dictionary<string, object> processingContext);

        void ProcessStart(IWSXmlProcessor xmlProcessor, Dictionary<string, object> processingContext);

        /// <summary>
        /// Receives an Exception alongside the context, so the listener sees a failure together
        /// with the final state.
        /// </summary>
        void ProcessEnd(Dictionary<string, object> processingContext, System.Exception ex);
    }

}
