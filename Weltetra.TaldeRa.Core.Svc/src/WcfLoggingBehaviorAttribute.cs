/*
 * Logs each incoming request body, each successful reply and each fault for a service contract,
 * prefixing every line with the call's CallId. ApplyDispatchBehavior needs WcfLoggingSettings.Init
 * to have run first; it creates a logger named after the contract type and the XML writer
 * settings, then registers the attribute as both message inspector and error handler. For a
 * request, the message text is reparsed and only the nodes inside the SOAP Body are copied out,
 * with long text values truncated.
 */
using Weltetra.TaldeRa.Core.Logging;
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Text;
using System.Xml;

namespace Weltetra.TaldeRa.Core.Svc
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false, AllowMultiple = false)]
  public class WcfLoggingBehaviorAttribute : Attribute, IContractBehavior, IErrorHandler, IDispatchMessageInspector
  {
    /// <summary>
    /// Length limit passed to Truncate for text and CDATA values, with ELLIPSIS as the suffix.
    /// </summary>
    private const int THRESHOLD = 255;
    private const string ELLIPSIS = " ..";

    /// <summary>
    /// Both fields are set in ApplyDispatchBehavior and then used by every call dispatched through
    /// this attribute instance.
    /// </summary>
    private ILogger mLogger;
    private XmlWriterSettings mXmlWriterSettings;

    public void AddBindingParameters(ContractDescription contractDescription, ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
    {
    }

    public void ApplyClientBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, ClientRuntime clientRuntime)
    {
      // we do only service side logging
    }

    public void ApplyDispatchBehavior(ContractDescription contractDescription, ServiceEndpoint endpoint, DispatchRuntime dispatchRuntime)
    {
      // Throws InvalidOperationException when Init has not been called, so the gap shows up while
      // the behavior is applied instead of at the first request.
      WcfLoggingSettings.CheckIsInitialized();

      mLogger = WcfLoggingSettings.LogManager.GetLogger(contractDescription.ContractType.Name);

      mXmlWriterSettings = CreateXmlWriterSettings();

      dispatchRuntime.MessageInspectors.Add(this);
      dispatchRuntime.ChannelDispatcher.ErrorHandlers.Add(this);
    }

    public void Validate(ContractDescription contractDescription, ServiceEndpoint endpoint)
    {
    }

    object IDispatchMessageInspector.AfterReceiveRequest(ref Message request, IClientChannel channel, InstanceContext instanceContext)
    {
      // Only logs when an operation context exists.
      if (OperationContext.Current != null) // request from WCF
      {
        var requestBody = GetMessageBody(request);
        mLogger.Info(string.Format("{0}|REQ: {1}", CallContextManager.CallId, requestBody));
      }
      // No correlation state is needed; BeforeSendReply ignores it.
      return null;
    }

    void IDispatchMessageInspector.BeforeSendReply(ref Message reply, object correlationState)
    {
      // A null reply counts as success; faults are skipped because ProvideFault logs them.
      if (reply == null || !reply.IsFault)
      {
        mLogger.Info(string.Format("{0}|OK", CallContextManager.CallId));
      }
    }

    bool IErrorHandler.HandleError(Exception error)
    {
      return false;
    }

    // we'll mark entire call as error, not the individual operation
    void IErrorHandler.ProvideFault(Exception ex, MessageVersion version, ref Message fault)
    {
      if (OperationContext.Current != null)
      {
        // Only logs; the fault message itself is left as it is.
        mLogger.Error(string.Format("{0}|EXCEPTION: {1}", CallContextManager.CallId, ex.ToString()));
      }
    }

    /// <summary>
    /// Strip envelope and headers from message, and return message body.
    /// </summary>
    private string GetMessageBody(Message msg)
    {
      var messageContent = msg.ToString();

      // Capacity is a guess that the body is about half the message text.
      var messageBuilder = new StringBuilder(messageContent.Length / 2);
      // We only want the body rather than document/envelope/headers
      var inBody = false;
      using (var bodyWriter = XmlWriter.Create(messageBuilder, mXmlWriterSettings))
      {
        using (var messageReader = GetMessageReader(messageContent))
        {
          while (messageReader.Read())
          {
            // The order of the three checks matters: the end test runs first so Body's own closing
            // tag is not copied, and the start test runs last so Body's opening tag is not copied.
            // For <s:Envelope><s:Header/><s:Body><Op><x>1</x></Op></s:Body></s:Envelope> the
            // result is <Op><x>1</x></Op>.
            if (inBody && IsBodyEndElement(messageReader))
            {
              inBody = false;
            }

            if (inBody)
            {
              WriteShalowNode(messageReader, bodyWriter);
            }

            if (IsBodyElement(messageReader))
            {
              inBody = true;
            }
          }
        }
      }

      return messageBuilder.ToString();
    }

    private XmlWriterSettings CreateXmlWriterSettings()
    {
      return new XmlWriterSettings()
      {
        OmitXmlDeclaration = true,
        Indent = false, // DONT TRACE PRETTY XML. Looks better, but is more difficult to read into log
        Encoding = Encoding.UTF8
      };
    }

    /// <summary>
    /// Copies just the current node, since nested nodes arrive as separate reads; an element gets
    /// its start tag and attributes, and is closed at once only if it is empty.
    /// </summary>
    private void WriteShalowNode(XmlReader reader, XmlWriter writer)
    {
      switch (reader.NodeType)
      {
        case XmlNodeType.Element:
          writer.WriteStartElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
          writer.WriteAttributes(reader, true);
          if (reader.IsEmptyElement)
          {
            writer.WriteEndElement();
          }
          break;

        case XmlNodeType.Text:
          writer.WriteString(reader.Value.Truncate(THRESHOLD, ELLIPSIS));
          break;

        case XmlNodeType.CDATA:
          writer.WriteCData(reader.Value.Truncate(THRESHOLD, ELLIPSIS));
          break;

        case XmlNodeType.EntityReference:
          writer.WriteEntityRef(reader.Name);
          break;

        case XmlNodeType.ProcessingInstruction:
        case XmlNodeType.XmlDeclaration:
          writer.WriteProcessingInstruction(reader.Name, reader.Value);
          break;

        case XmlNodeType.Comment:
          writer.WriteComment(reader.Value);
          break;

        case XmlNodeType.DocumentType:
          writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"), reader.GetAttribute("SYSTEM"), reader.Value);
          break;

        case XmlNodeType.Whitespace:
        case XmlNodeType.SignificantWhitespace:
          writer.WriteWhitespace(reader.Value);
          break;

        case XmlNodeType.EndElement:
          // simulate ReadOuterXML by closing the element
          writer.WriteFullEndElement();
          break;
      }
    }

    /// <summary>
    /// Depth 1 means a direct child of the Envelope element.
    /// </summary>
    private bool IsBodyElement(XmlReader xmlReader)
    {
      // Accept both SOAP 1.1 and SOAP 1.2 envelope namespaces
      return xmlReader.NodeType == XmlNodeType.Element &&
             xmlReader.Depth == 1 &&
             xmlReader.LocalName == "Body" &&
             (xmlReader.NamespaceURI == "http://schemas.xmlsoap.org/soap/envelope/" || xmlReader.NamespaceURI == "http://www.w3.org/2003/05/soap-envelope");
    }

    private bool IsBodyEndElement(XmlReader xmlReader)
    {
      // Only node type and depth are checked; while in the body, content lies deeper, so the first
      // depth-1 end element is Body's own closing tag.
      return xmlReader.NodeType == XmlNodeType.EndElement && xmlReader.Depth == 1;
    }

    private XmlReader GetMessageReader(string message)
    {
      var xmlReaderSettings = new XmlReaderSettings();
      // Whitespace is dropped so it is not copied into the log; CloseInput disposes the
      // StringReader together with the XmlReader.
      xmlReaderSettings.IgnoreWhitespace = true;
      xmlReaderSettings.CloseInput = true;
      var stringReader = new StringReader(message);

      return XmlReader.Create(stringReader, xmlReaderSettings);
    }
  }
}
