using System;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Class of the messages a message class holds.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class MessageClassTypeAttribute : Attribute, IMetaAttribute
    {
        public WSMessageClassTypeEnum MessageClassType { get; set; }

        public MessageClassTypeAttribute(WSMessageClassTypeEnum messageClassType)
        {
            MessageClassType = messageClassType;
        }
    }
}
