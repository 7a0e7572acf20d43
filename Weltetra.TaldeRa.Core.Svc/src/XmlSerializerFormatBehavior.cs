// Puts the [XmlSerializerFormat] of a contract (ITagProfileWcfSvc (Weltetra.TaldeRa.Tagging.Admin.Interfaces), IActivitySvc,
// IRecommendationSvc (Weltetra.TaldeRa.UserActivity.Svc.Interfaces), IVsActivityWatcherService (Weltetra.TaldeRa.UserActivity.App.Interfaces)) into effect under Mono 6.8, which
// honours that attribute only on a method, never on the interface, and otherwise reads and writes
// DataContractSerializer XML that the services do not understand; its own
// XmlSerializerOperationBehavior is not implemented. TagProfileSvcClient (Weltetra.TaldeRa.Tagging.Admin.Proxy) adds it in code,
// Weltetra.TaldeRa.UserActivity.App's App.config by the behavior "xmlSerializerFormat", the stand-in servers in stubs/ to their
// endpoints. On .NET Framework the framework's own XmlSerializerOperationBehavior runs after this
// one and wins.
namespace Weltetra.TaldeRa.Core.Svc
{
    using System;
    using System.Linq;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Configuration;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Endpoint behavior that gives every operation of the contract a formatter writing the request
    /// parts and the return value with XmlSerializer, inside the wrapper elements of the
    /// operation's messages, all in the contract namespace. Works on a service endpoint and on a
    /// client endpoint.
    /// </summary>
    public class XmlSerializerFormatBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (var operation in clientRuntime.Operations)
                operation.Formatter = new Formatter(endpoint.Contract.Operations.Find(operation.Name));
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (var operation in endpointDispatcher.DispatchRuntime.Operations)
                operation.Formatter = new Formatter(endpoint.Contract.Operations.Find(operation.Name));
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private class Formatter : IDispatchMessageFormatter, IClientMessageFormatter
        {
            private readonly MessageDescription mRequest;
            private readonly MessageDescription mReply;
            private readonly XmlSerializer[] mRequestSerializers;
            private readonly XmlSerializer[] mReplySerializers;

            public Formatter(OperationDescription operation)
            {
                mRequest = operation.Messages.First(m => m.Direction == MessageDirection.Input);
                mReply = operation.Messages.First(m => m.Direction == MessageDirection.Output);
                mRequestSerializers = mRequest.Body.Parts.Select(p => CreateSerializer(p, mRequest.Body.WrapperNamespace)).ToArray();
                // A void operation's reply is its empty wrapper element.
                var returnValue = mReply.Body.ReturnValue;
                mReplySerializers = returnValue == null || returnValue.Type == typeof(void)
                    ? new XmlSerializer[0] : new[] { CreateSerializer(returnValue, mReply.Body.WrapperNamespace) };
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                ReadBody(message, mRequest, mRequestSerializers).CopyTo(parameters, 0);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                // Without addressing the reply carries no Action header, as with the framework's own formatters.
                var action = messageVersion.Addressing == AddressingVersion.None ? null : mReply.Action;
                return Message.CreateMessage(messageVersion, action, new Writer(mReply.Body, mReplySerializers, new[] { result }));
            }

            public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
            {
                return Message.CreateMessage(messageVersion, mRequest.Action, new Writer(mRequest.Body, mRequestSerializers, parameters));
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                return ReadBody(message, mReply, mReplySerializers).FirstOrDefault();
            }

            private static XmlSerializer CreateSerializer(MessagePartDescription part, string ns)
            {
                return new XmlSerializer(part.Type, null, new Type[0], new XmlRootAttribute(part.Name) { Namespace = ns }, ns);
            }

            /// <summary>
            /// Reads the parts in order; a part whose element is missing was null.
            /// </summary>
            private static object[] ReadBody(Message message, MessageDescription description, XmlSerializer[] serializers)
            {
                var values = new object[serializers.Length];
                using (var reader = message.GetReaderAtBodyContents())
                {
                    bool isEmpty = reader.IsEmptyElement;
                    reader.ReadStartElement(description.Body.WrapperName, description.Body.WrapperNamespace);
                    for (int i = 0; !isEmpty && i < serializers.Length; i++)
                    {
                        reader.MoveToContent();
                        if (serializers[i].CanDeserialize(reader))
                            values[i] = serializers[i].Deserialize(reader);
                    }
                }
                return values;
            }
        }

        private class Writer : BodyWriter
        {
            private readonly MessageBodyDescription mBody;
            private readonly XmlSerializer[] mSerializers;
            private readonly object[] mValues;

            public Writer(MessageBodyDescription body, XmlSerializer[] serializers, object[] values)
                : base(true)
            {
                mBody = body;
                mSerializers = serializers;
                mValues = values;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(mBody.WrapperName, mBody.WrapperNamespace);
                for (int i = 0; i < mSerializers.Length; i++)
                {
                    if (mValues[i] != null)
                        mSerializers[i].Serialize(writer, mValues[i]);
                }
                writer.WriteEndElement();
            }
        }
    }

    /// <summary>
    /// Lets App.config add an <see cref="XmlSerializerFormatBehavior"/> to an endpoint
    /// (extensions/behaviorExtensions).
    /// </summary>
    public class XmlSerializerFormatBehaviorElement : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get { return typeof(XmlSerializerFormatBehavior); }
        }

        protected override object CreateBehavior()
        {
            return new XmlSerializerFormatBehavior();
        }
    }
}
