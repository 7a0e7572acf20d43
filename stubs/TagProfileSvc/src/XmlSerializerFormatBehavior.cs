// Stand-in for the tag profile server behind ITagProfileWcfSvc (010): puts ITagProfileWcfSvc's
// [XmlSerializerFormat] into effect under Mono 6.8, which honours that attribute only on a method,
// never on the interface, and otherwise writes DataContractSerializer XML (and its
// XmlSerializer path can't write the TagAttributeInfoDto subclasses either). On .NET Framework
// the framework's own XmlSerializerOperationBehavior runs after this one and wins.
namespace TagProfileSvc
{
    using System;
    using System.Linq;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Endpoint behavior that gives every operation of the contract a formatter writing the one
    /// request part and the return value with XmlSerializer, inside the wrapper elements of the
    /// operation's messages, all in the contract namespace. Works on a service endpoint and on a
    /// client endpoint (ChannelFactory.Endpoint.Behaviors).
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
            private readonly XmlSerializer mRequestSerializer;
            private readonly XmlSerializer mReplySerializer;

            public Formatter(OperationDescription operation)
            {
                mRequest = operation.Messages.First(m => m.Direction == MessageDirection.Input);
                mReply = operation.Messages.First(m => m.Direction == MessageDirection.Output);
                mRequestSerializer = CreateSerializer(mRequest.Body.Parts.Single(), mRequest.Body.WrapperNamespace);
                mReplySerializer = CreateSerializer(mReply.Body.ReturnValue, mReply.Body.WrapperNamespace);
            }

            public void DeserializeRequest(Message message, object[] parameters)
            {
                parameters[0] = ReadBody(message, mRequest, mRequestSerializer);
            }

            public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
            {
                // Without addressing the reply carries no Action header, as with the framework's own formatters.
                var action = messageVersion.Addressing == AddressingVersion.None ? null : mReply.Action;
                return Message.CreateMessage(messageVersion, action, new Writer(mReply.Body, mReplySerializer, result));
            }

            public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
            {
                return Message.CreateMessage(messageVersion, mRequest.Action, new Writer(mRequest.Body, mRequestSerializer, parameters[0]));
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                return ReadBody(message, mReply, mReplySerializer);
            }

            private static XmlSerializer CreateSerializer(MessagePartDescription part, string ns)
            {
                return new XmlSerializer(part.Type, null, new Type[0], new XmlRootAttribute(part.Name) { Namespace = ns }, ns);
            }

            private static object ReadBody(Message message, MessageDescription description, XmlSerializer serializer)
            {
                using (var reader = message.GetReaderAtBodyContents())
                {
                    reader.ReadStartElement(description.Body.WrapperName, description.Body.WrapperNamespace);
                    reader.MoveToContent();
                    // A missing part element means the value was null.
                    return serializer.CanDeserialize(reader) ? serializer.Deserialize(reader) : null;
                }
            }
        }

        private class Writer : BodyWriter
        {
            private readonly MessageBodyDescription mBody;
            private readonly XmlSerializer mSerializer;
            private readonly object mValue;

            public Writer(MessageBodyDescription body, XmlSerializer serializer, object value)
                : base(true)
            {
                mBody = body;
                mSerializer = serializer;
                mValue = value;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(mBody.WrapperName, mBody.WrapperNamespace);
                if (mValue != null)
                    mSerializer.Serialize(writer, mValue);
                writer.WriteEndElement();
            }
        }
    }
}
