/*
 * Receives the exception from validating an incoming or an outgoing message.
 */
using System;
namespace Weltetra.WSFramework.Interface
{
    public interface IXsdValidationErrorHandler
    {
        void HandleInMessageValidationError(Exception ex);
        void HandleOutMessageValidationError(Exception ex);
    }
}
