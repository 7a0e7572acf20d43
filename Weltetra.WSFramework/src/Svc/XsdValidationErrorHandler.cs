using System;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Channels;
using System.Xml.Schema;
using System.ServiceModel.Description;
using System.ServiceModel;
using System.Xml.Xsl;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Exceptions.Properties;
using Weltetra.WSFramework.Entity;
using Weltetra.Gems.Trace;
using System.Security.Cryptography;
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Svc
{
  /// <summary>
  /// Component for XSD validation error handling.
  /// </summary>
  [ComponentAttribute]
  public class XsdValidationErrorHandler : IXsdValidationErrorHandler
  {
    /// <summary>
    /// Handles errors related to inbound message validation.
    /// </summary>
    /// <param name="ex"></param>
    public void HandleInMessageValidationError(Exception ex)
    {
      // Always throws, wrapping the validation error so it reaches the client as an input XSD
      // fault.
      throw new WSInfrastructureException(typeof(Exceptions.Properties.WSInfrastructureError.ErrInputXsdValidation), ex);
    }
    /// <summary>
    /// Handles errors related to outbound message validation.
    ///</summary>
    public void HandleOutMessageValidationError(Exception ex)
    {
      // Always throws; output validation failures become the output XSD fault instead of sending
      // an invalid reply.
      throw new WSInfrastructureException(typeof(Exceptions.Properties.WSInfrastructureError.ErrOutputXsdValidation), ex);
    }
  }
}
