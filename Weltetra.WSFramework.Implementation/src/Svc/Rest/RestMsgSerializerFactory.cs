/*
 * Picks message serializers by content type for REST calls. Starting the service loads every
 * registered serializer component once; lookups then go through them in list order and return the
 * first one that accepts the content type. Every lookup calls CheckStarted, so StartService must
 * run before any serializer is requested.
 */
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;
using System.Collections.Generic;


namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    public class RestMsgSerializerFactory : BaseComponentService, IRestMsgSerializerFactory
    {
        /// <summary>
        /// Stays null until OnStartService runs. GetXmlSerializer returns this single shared
        /// instance.
        /// </summary>
        private IRestXmlMsgSerializer mXmlSerializer;
        /// <summary>
        /// Order matters: the first serializer that accepts a content type wins, so the order set
        /// at startup decides which one handles a type that several support.
        /// </summary>
        private List<IRestMsgSerializer> mSerializers = new List<IRestMsgSerializer>();

        #region IRestMsgSerializerFactory implementation

        /// <see cref="IRestMsgSerializerFactory.GetRequestSerializer"/>
        /// <exception cref="System.Web.HttpException">
        /// <para><paramref name="requestContentType"/> is missing / not specified</para>
        /// <para>- or -</para>
        /// <para><paramref name="requestContentType"/> is not supported request serialization</para>
        /// </exception>
        public virtual IRestMsgSerializer GetRequestSerializer(RestContentType requestContentType)
        {
            // Only a null argument fails here. RestHttpHandler passes an empty RestContentType
            // when the request has no Content-Type, and that case is handled further down.
            if (requestContentType == null)
                throw new System.Web.HttpException(415, "Missing content type");

            CheckStarted();
        
            RestContentType concreteContentType;
            // The value in concreteContentType is not used for requests. Only the serializer
            // matters.
            var serializer = TryGetSerializerByContentType(requestContentType, false, out concreteContentType);
            if (serializer == null)
            {
                // Looks at the raw header to choose the 415 message. This tells a request with no
                // Content-Type apart from one whose type no serializer can read.
                if (System.Web.HttpContext.Current.Request.Headers["Content-Type"] == null)
                {
                    throw new System.Web.HttpException(415, "Content type not specified");
                    
                }
                throw new System.Web.HttpException(415, string.Format("Content type '{0}' is not supported", requestContentType.ToString()));
            }

            return serializer;
        }

        /// <see cref="IRestMsgSerializerFactory.GetResponseSerializer"/>
        /// <exception cref="System.ArgumentNullException"><paramref name="acceptTypes"/> was <b>null</b></exception>
        /// <exception cref="System.Web.HttpException"><paramref name="acceptTypes"/> could not be accepted</exception>
        public virtual IRestMsgSerializer GetResponseSerializer(RestContentTypeCollection acceptTypes, out RestContentType responseContentType)
        {
            if (acceptTypes == null)
                throw new System.ArgumentNullException("acceptTypes");

            foreach (RestContentType acceptType in acceptTypes)
            {
                // The out value is the concrete type the serializer reports, which may differ from
                // a wildcard accept type. RestHttpHandler stores it as the response content type.
                var serializer = TryGetSerializerByContentType(acceptType, true, out responseContentType);
                if (serializer != null)
                    return serializer;
            }

            throw new System.Web.HttpException(406, string.Format("No acceptable content type found"));
        }

        /// <see cref="IRestMsgSerializerFactory.GetXmlSerializer"/>
        public virtual IRestXmlMsgSerializer GetXmlSerializer()
        {
            CheckStarted();

            return mXmlSerializer;
        }

        #endregion

        /// <see cref="BaseComponentService.OnStartService"/>
        protected override void OnStartService()
        {
            var componentRegistry=IoC.ComponentRegistryStorage.Instance;

            foreach (var cpInfo in componentRegistry.QueryComponentsInfo(typeof(IRestMsgSerializer)))
            {
                // Creates a new instance for each component descriptor, in the order the registry
                // returns them.
                var serializer = (IRestMsgSerializer)componentRegistry.CreateComponent(cpInfo.GUID);
                mSerializers.Add(serializer);
            }

            mXmlSerializer = componentRegistry.GetComponent<IRestXmlMsgSerializer>();
        }

        #region Private Methods

        private IRestMsgSerializer TryGetSerializerByContentType(RestContentType contentType,bool forSerialization, out RestContentType concreteContentType)
        {
            if (contentType == null)
                throw new System.ArgumentNullException("contentType");

            // GetResponseSerializer relies on this check, because it does not call CheckStarted
            // itself.
            CheckStarted();

            if (forSerialization)
            {
                foreach (var serializer in mSerializers)
                {
                    concreteContentType = serializer.SupportsContentTypeForSerialization(contentType);
                    if (concreteContentType != null)
                        return serializer;
                }
            }
            else
            {
                foreach (var serializer in mSerializers)
                {
                    concreteContentType = serializer.SupportsContentTypeForDeserialization(contentType);
                    if (concreteContentType != null)
                        return serializer;
                }
            }

            // The out parameter must be assigned on every path, including when no serializer
            // matches.
            concreteContentType = null;
            return null;
        }

        #endregion
    }
}
