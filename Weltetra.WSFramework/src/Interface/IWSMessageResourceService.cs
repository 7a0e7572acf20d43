/*
 * Finds the message type for a message code and also outputs its message class type.
 */
using System;
namespace Weltetra.WSFramework.Interface
{
    public interface IWSMessageResourceService
    {
        Type FindMessageType(string messageCode, out WSMessageClassTypeEnum messageClassType);
    }
}
