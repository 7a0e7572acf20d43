/*
 * Reads XML from an XmlReader into a dictionary of results. Listeners are registered one at a time
 * or from a component registry, and can all be removed.
 */
using Weltetra.Component.Interfaces;
using System.Collections.Generic;
using System.Xml;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSXmlProcessor
    {
        Dictionary<string, object> Process(XmlReader reader);

        bool RegisterListener(IWSXmlProcessorListener listener);

        void RegisterListeners(IComponentRegistry componentRegistry);

        void RemoveAllListeners();
    }
}
