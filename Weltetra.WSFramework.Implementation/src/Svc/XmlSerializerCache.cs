using System;
using System.Collections.Concurrent;
using System.Xml.Serialization;

namespace Weltetra.WSFramework.Svc
{
    /// <summary>
    /// Thread-safe cache of XmlSerializers by type: building one generates code, so each type's
    /// serializer is built once and shared by the REST and WCF serializers.
    /// </summary>
    public class XmlSerializerCache
    {
        /// <summary>
        /// The shared cache.
        /// </summary>
        public static readonly XmlSerializerCache Instance = new XmlSerializerCache();

        private readonly ConcurrentDictionary<Type, XmlSerializer> mSerializers = new ConcurrentDictionary<Type, XmlSerializer>();

        /// <summary>
        /// Gets the serializer for the type, building it on first use.
        /// </summary>
        public XmlSerializer GetSerializer(Type type)
        {
            return mSerializers.GetOrAdd(type, t => new XmlSerializer(t));
        }
    }
}
