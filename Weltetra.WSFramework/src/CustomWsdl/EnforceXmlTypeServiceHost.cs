using System;
using System.Diagnostics;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml.Serialization;

namespace Weltetra.WSFramework.CustomWsdl
{
  /// <summary>
  /// Service host that, before opening, renames message parts of XmlSerializer operations to the
  /// XmlRoot name and namespace of their types.
  /// </summary>
  public class EnforceXmlTypeServiceHost : ServiceHost
  {
    [DebuggerStepThrough]
    public EnforceXmlTypeServiceHost(Type t, params Uri[] baseAddresses)
      : base(t, baseAddresses)
    {
    }

    public EnforceXmlTypeServiceHost(object singletonInstance, params Uri[] baseAddresses)
      : base(singletonInstance, baseAddresses)
    {
    }

    public EnforceXmlTypeServiceHost ()
      : base()
    {
    }

    /// <summary>
    /// Fixes the XML types generated for a given message part.
    /// </summary>
    /// <param name="part">Part to be fixed.</param>
    /// <returns>Fixed part.</returns>
    protected MessagePartDescription CheckPart(MessagePartDescription part)
    {
      // Get the type of the part from reflection
      Type type = part.Type;
      // Look for XmlRoot attributes on the type
      XmlRootAttribute[] attribs = (XmlRootAttribute[])type.GetCustomAttributes(typeof(XmlRootAttribute), true);

      // Only the first XmlRoot is used, inherited ones included. An empty ElementName or Namespace
      // keeps the part's own value. A new description is built because a part's name and namespace
      // are set only through its constructor.
      if (attribs != null && attribs.Length > 0)
      {
        // There are some, use the first one
        XmlRootAttribute attrib = attribs[0];

        // Check if the namespaces match
        if ((!string.IsNullOrEmpty(attrib.Namespace) && attrib.Namespace != part.Namespace) || 
            (!string.IsNullOrEmpty(attrib.ElementName) && attrib.ElementName != part.Name))
        {
          // They don't, replace
          return new MessagePartDescription(
            string.IsNullOrEmpty(attrib.ElementName) ? part.Name : attrib.ElementName, 
            string.IsNullOrEmpty(attrib.Namespace) ? part.Namespace : attrib.Namespace)
          {
            // And change some other properties
            Index = part.Index,
            MemberInfo = part.MemberInfo,
            Multiple = part.Multiple,
            ProtectionLevel = part.ProtectionLevel,
            Type = part.Type
          };
        }
      }

      // Nothing to replace, return back the same part without any change
      return part;
    }

    /// <summary>
    /// Only endpoints whose address ends in ".svc" and operations with
    /// XmlSerializerOperationBehavior are changed.
    /// </summary>
    protected override void OnOpening()
    {
      // Get all the endpoints registered
      ServiceEndpointCollection endpoints = base.Description.Endpoints;

      // And go over them
      foreach (ServiceEndpoint endpoint in endpoints)
      {
        // We only modify .svc endpoints (they will have the correct namespace, as the ones from ASMX will not)
        if (endpoint.Address.ToString().EndsWith(".svc"))
        {
          // Go over all the operations on all contracts
          foreach (OperationDescription operation in endpoint.Contract.Operations)
          {
            // Proceed only the one that are XmlSerializer Message Format (the ones that have the wrong namespaces)
            if (operation.Behaviors.Find<XmlSerializerOperationBehavior>() != null)
            {
              // Loop on all messages in this operation
              foreach (MessageDescription message in operation.Messages)
              {
                // Loop on all parts (arguments) in the message body
                for (int i = 0; i < message.Body.Parts.Count; ++i)
                {
                  // Parts are replaced in place by index. Unchanged parts come back as the same
                  // instance.
                  message.Body.Parts[i] = CheckPart(message.Body.Parts[i]);
                }

                // Dont' forget the return value
                if (message.Body.ReturnValue != null)
                {
                  message.Body.ReturnValue = CheckPart(message.Body.ReturnValue);
                }
              }
            }
          }
        }
      }

      // The base call comes last, so opening works from the rewritten descriptions.
      base.OnOpening();
    }
  }
}
