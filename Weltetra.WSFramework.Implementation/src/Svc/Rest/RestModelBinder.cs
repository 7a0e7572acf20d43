/*
 * Builds the request object for a REST operation from the HTTP body. GetRequestObject reads the
 * expected type from the current RestCallContext. The body text is captured for the caller and
 * deserialized by the given serializer, while an empty body yields a fresh instance instead. The
 * result then passes through a per-type processor that runs the
 * RestRequestPropertyModificatorAttribute modifiers on each annotated property and writes back any
 * changed value. Processors are built from the metadata cache the first time a type is used and
 * kept in a process-wide cache. OnStartService must have run so that the metadata and
 * instance-creator services are resolved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;

using Weltetra.Gems.Trace;
using Weltetra.WSFramework.Interface;
using System.Linq;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.IoC;
using System.Collections.Concurrent;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    public class RestModelBinder : BaseComponentService, IRestDataBinder
    {
        private static readonly Type IRestDataType = typeof(IRestData);
        private IWSMetaInfoCacheService mMsvc;
        private ITypeInstanceCreatorProvider mTypeInstanceCreatorProvider;

        /// <summary>
        /// requestContent receives the raw body text, or null when the body is empty. A request
        /// type that does not implement IRestData throws ArgumentException.
        /// </summary>
        public IRestData GetRequestObject(IRestMsgSerializer reqSerializer, HttpRequest request,
                                          RestContentType requestContentType, out string requestContent)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }


            Type requestType = RestCallContext.Current.OperationDesc.RequestType;
            if (typeof(IRestData).IsAssignableFrom(requestType))
            {
                return DeserializeRestDataObject(
                    reqSerializer, request, requestContentType, requestType, out requestContent);
            }

            throw new ArgumentException(string.Format("Type {0} doesn't implement '{1}'", requestType, typeof(IRestData)));
        }

        protected override void OnStartService()
        {
            mMsvc = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            mTypeInstanceCreatorProvider = ComponentRegistryStorage.Instance.GetService<ITypeInstanceCreatorProvider>();
        }

        protected virtual IRestData DeserializeRestDataObject(IRestMsgSerializer reqSerializer, HttpRequest request,
                                                              RestContentType requestContentType, Type dataType, out string requestContent)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            if (null == dataType)
            {
                throw new ArgumentNullException("dataType");
            }

            CheckStarted();
            var reqStream = request.InputStream;
            IRestData value = null;
            requestContent = null;
            // If there is a body, it is deserialized. If the body is empty, an instance is built
            // with the processor's creator. For a type with no processor, the generic creator is
            // used and the instance is returned at once, since ProcessDataObject would only hand
            // it back unchanged.
            if (0 < reqStream.Length)
            {
                // ReadReqStream reads the content twice, once as text and once through the
                // serializer, so a stream that cannot seek is first copied into a MemoryStream
                // that can be rewound.
                if (!reqStream.CanSeek)
                {
                    var buff = new byte[reqStream.Length];
                    reqStream.Read(buff, 0, buff.Length);
                    using (var ms = new MemoryStream(buff))
                    {
                        ReadReqStream(dataType, reqSerializer, requestContentType, ms, out value, out requestContent);
                    }
                }
                else
                {
                    ReadReqStream(dataType, reqSerializer, requestContentType, reqStream, out value, out requestContent);
                }
            }
            else
            {
                RestRequestTypeProcessor processor = RestRequestTypeProcessorProvider.Instance.GetTypeProcessor(dataType, mMsvc);
                if (processor == null)
                {
                    return (IRestData)mTypeInstanceCreatorProvider.GetCreator(dataType).Create();
                }
                value = (IRestData)processor.InstanceCreator.Create();
            }

            return ProcessDataObject(dataType, value);
        }

        protected virtual IRestData ProcessDataObject(Type dataType, IRestData value)
        {
            if (null == dataType)
            {
                throw new ArgumentNullException("dataType");
            }

            CheckStarted();
            // GetTypeProcessor returns null for a type with no modifier attributes, and the object
            // is then returned unchanged.
            RestRequestTypeProcessor processor = RestRequestTypeProcessorProvider.Instance.GetTypeProcessor(dataType, mMsvc);
            // Passing a null value is allowed; the type processor may create an instance if a
            // modifier produces a property value.
            return processor != null ? processor.Process(mMsvc, value) : value;
        }

        protected virtual void ReadReqStream(Type dataType, IRestMsgSerializer reqSerializer, RestContentType requestContentType,
                                             Stream reqStream, out IRestData data, out string requestContent)
        {
            if (null == reqSerializer)
            {
                throw new ArgumentNullException("reqSerializer");
            }

            if (null == requestContentType)
            {
                throw new ArgumentNullException("requestContentType");
            }

            if (null == reqStream)
            {
                throw new ArgumentNullException("reqStream");
            }

            CheckStarted();
            // Disposing the StreamReader also closes reqStream. The position reset lets the
            // serializer see the whole body after ReadToEnd has moved to its end.
            using (var reader = new StreamReader(reqStream))
            {
                requestContent = reader.ReadToEnd();
                reqStream.Position = 0;
                data = reqSerializer.Deserialize(reqStream, dataType, requestContentType);
            }
        }
    }

    /// <summary>
    /// Holds the modifier attributes of one property and the accessor used to read and write that
    /// property on an instance.
    /// </summary>
    internal sealed class RestRequestPropertyProcessor
    {
        public IPropertyMetaInfo MetaInfo
        {
            get;
            private set;
        }

        public IList<RestRequestPropertyModificatorAttribute> ModifyAtributes
        {
            get;
            private set;
        }

        public IPropertyAccessor PropertyAccessor
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns null only when the metadata reports an empty attribute list, so the property is
        /// skipped. A null list still yields a processor, and its Process passes values through
        /// unchanged.
        /// </summary>
        public static RestRequestPropertyProcessor CreateIfNecessary(IPropertyMetaInfo metaInfo, IWSMetaInfoCacheService msvc)
        {
            IList<RestRequestPropertyModificatorAttribute> modifyAtributes = metaInfo.GetAttributes<RestRequestPropertyModificatorAttribute>();
            if (modifyAtributes != null && modifyAtributes.Count == 0)
            {
                return null;
            }
            return new RestRequestPropertyProcessor(metaInfo, modifyAtributes);
        }

        private RestRequestPropertyProcessor(IPropertyMetaInfo metaInfo, IList<RestRequestPropertyModificatorAttribute> modifyAtributes)
        {
            MetaInfo = metaInfo;
            ModifyAtributes = modifyAtributes;
            var propertyInfo = (System.Reflection.PropertyInfo)metaInfo.DeclaringMember;
            PropertyAccessor = ComponentRegistryStorage.Instance.GetService<IPropertyAccessorProvider>()
                                                       .GetPropertyAccessor(propertyInfo.DeclaringType, propertyInfo.Name);
        }

        /// <summary>
        /// Runs the attributes in list order, each receiving the previous one's output; with
        /// modifiers A then B, the property gets B(A(original)).
        /// </summary>
        public object Process(IWSMetaInfoCacheService msvc, object value)
        {
            if (ModifyAtributes != null)
            {
                foreach (RestRequestPropertyModificatorAttribute modificatorAttribute in ModifyAtributes)
                {
                    value = modificatorAttribute.ModifyProperty(MetaInfo, value);
                }
            }

            return value;
        }

        public override string ToString()
        {
            return MetaInfo.Name.ToString();
        }
    }

    internal sealed class RestRequestTypeProcessor
    {
        private RestRequestPropertyProcessor[] mProperties;

        public ITypeInstanceCreator InstanceCreator
        {
            get;
            private set;
        }

        /// <summary>
        /// Returns null when no property of the type carries modifiers, which callers read as
        /// nothing to do for this type.
        /// </summary>
        public static RestRequestTypeProcessor CreateIfNecessary(Type type, IWSMetaInfoCacheService msvc)
        {
            ITypeMetaInfo metaInfo = msvc.GetMetaInfo(type);
            List<RestRequestPropertyProcessor> properties = new List<RestRequestPropertyProcessor>();
            foreach (IPropertyMetaInfo propertyMetaInfo in metaInfo.Properties)
            {
                RestRequestPropertyProcessor prop = RestRequestPropertyProcessor.CreateIfNecessary(propertyMetaInfo, msvc);
                if (prop != null)
                {
                    properties.Add(prop);
                }
            }

            if (properties.Count == 0)
            {
                return null;
            }

            return new RestRequestTypeProcessor(type, properties);
        }

        private RestRequestTypeProcessor(Type type, List<RestRequestPropertyProcessor> properties)
        {
            mProperties = properties.ToArray();
            InstanceCreator = ComponentRegistryStorage.Instance.GetService<ITypeInstanceCreatorProvider>().GetCreator(type);
        }

        /// <summary>
        /// For each annotated property, reads the current value (null when there is no object yet),
        /// runs the modifiers, and stores the result only if it is a different reference. A
        /// modifier that returns non-null for a null object causes an instance to be created first,
        /// so the method can return an object where it was given null. Boxed value types compare as
        /// different references and are written back every time.
        /// </summary>
        public IRestData Process(IWSMetaInfoCacheService msvc, IRestData value)
        {

            foreach (var prop in mProperties)
            {
                object oldPropVal = null;

                if (value != null)
                {
                    oldPropVal = prop.PropertyAccessor.GetValue(value);
                }

                object propVal = prop.Process(msvc, oldPropVal);
                if (propVal != oldPropVal)
                {
                    if (value == null && propVal != null)
                    {
                        value = (IRestData)InstanceCreator.Create();
                    }

                    if (value != null)
                    {
                        prop.PropertyAccessor.SetValue(value, propVal);
                    }
                }
            }

            return value;
        }
    }

    /// <summary>
    /// Process-wide singleton, created lazily by Lazy&lt;T&gt; in its default thread-safe mode.
    /// </summary>
    internal sealed class RestRequestTypeProcessorProvider
    {
        private static readonly Lazy<RestRequestTypeProcessorProvider> mInstance =
            new Lazy<RestRequestTypeProcessorProvider>(() => new RestRequestTypeProcessorProvider());
        private ConcurrentDictionary<Type, RestRequestTypeProcessor> mTypesProcessors = new ConcurrentDictionary<Type, RestRequestTypeProcessor>();

        public static RestRequestTypeProcessorProvider Instance
        {
            get
            {
                return mInstance.Value;
            }
        }

        /// <summary>
        /// Caches one entry per type, null included, both for types that are not IRestData and for
        /// types with no modifiers. The msvc passed on the first call for a type decides that
        /// type's processor. GetOrAdd may run the factory more than once under concurrency, but it
        /// keeps only one result.
        /// </summary>
        public RestRequestTypeProcessor GetTypeProcessor(Type type, IWSMetaInfoCacheService msvc)
        {
            return mTypesProcessors.GetOrAdd(type, t =>
                {
                    if (!typeof(IRestData).IsAssignableFrom(t))
                    {
                        return null;
                    }

                    return RestRequestTypeProcessor.CreateIfNecessary(t, msvc);
                });
        }
    }
}
