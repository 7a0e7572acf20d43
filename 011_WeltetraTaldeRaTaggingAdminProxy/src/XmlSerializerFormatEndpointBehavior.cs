namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;
    using System.Linq;
    using System.ServiceModel.Channels;
    using System.ServiceModel.Description;
    using System.ServiceModel.Dispatcher;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Mono platform workaround: Mono's WCF honours [XmlSerializerFormat] only on a method, not on
    /// the service interface (as on ITagProfileWcfSvc), so its client writes and reads
    /// DataContractSerializer XML and gets empty answers without an error; its own
    /// XmlSerializerOperationBehavior is not implemented. This client endpoint behavior gives every
    /// operation a formatter that writes the one request part and reads the return value with
    /// XmlSerializer, inside the operation's wrapper elements, as the contract declares. On .NET
    /// Framework the framework's XmlSerializer operation behavior runs after this one and wins.
    /// </summary>
    internal class XmlSerializerFormatEndpointBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
        {
        }

        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
        {
            foreach (var operation in clientRuntime.Operations)
            {
                operation.Formatter = new Formatter(endpoint.Contract.Operations.Find(operation.Name));
            }
        }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
        }

        public void Validate(ServiceEndpoint endpoint)
        {
        }

        private class Formatter : IClientMessageFormatter
        {
            private MessageDescription mRequest;
            private MessageDescription mReply;
            private XmlSerializer mRequestSerializer;
            private XmlSerializer mReplySerializer;

            public Formatter(OperationDescription operation)
            {
                this.mRequest = operation.Messages.First(message => message.Direction == MessageDirection.Input);
                this.mReply = operation.Messages.First(message => message.Direction == MessageDirection.Output);
                this.mRequestSerializer = CreateSerializer(this.mRequest.Body.Parts.Single(), this.mRequest.Body.WrapperNamespace);
                this.mReplySerializer = CreateSerializer(this.mReply.Body.ReturnValue, this.mReply.Body.WrapperNamespace);
            }

            public Message SerializeRequest(MessageVersion messageVersion, object[] parameters)
            {
                return Message.CreateMessage(messageVersion, this.mRequest.Action, new Writer(this.mRequest.Body, this.mRequestSerializer, parameters[0]));
            }

            public object DeserializeReply(Message message, object[] parameters)
            {
                using (var reader = message.GetReaderAtBodyContents())
                {
                    reader.ReadStartElement(this.mReply.Body.WrapperName, this.mReply.Body.WrapperNamespace);
                    reader.MoveToContent();
                    // A missing return element means the service returned null.
                    return this.mReplySerializer.CanDeserialize(reader) ? this.mReplySerializer.Deserialize(reader) : null;
                }
            }

            private static XmlSerializer CreateSerializer(MessagePartDescription part, string ns)
            {
                return new XmlSerializer(part.Type, null, new Type[0], new XmlRootAttribute(part.Name) { Namespace = ns }, ns);
            }
        }

        private class Writer : BodyWriter
        {
            private MessageBodyDescription mBody;
            private XmlSerializer mSerializer;
            private object mValue;

            public Writer(MessageBodyDescription body, XmlSerializer serializer, object value)
                : base(true)
            {
                this.mBody = body;
                this.mSerializer = serializer;
                this.mValue = value;
            }

            protected override void OnWriteBodyContents(XmlDictionaryWriter writer)
            {
                writer.WriteStartElement(this.mBody.WrapperName, this.mBody.WrapperNamespace);
                if (this.mValue != null)
                {
                    this.mSerializer.Serialize(writer, this.mValue);
                }
                writer.WriteEndElement();
            }
        }
    }
}
