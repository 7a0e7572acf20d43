using System;

namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Overrides, for one message, whether it is a client error.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = false)]
    public class MessageTypeClientAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// True for a client error, false for a server error
        /// </summary>
        public bool IsClient { get; set; }

        public MessageTypeClientAttribute(bool isClient)
        {
            IsClient = isClient;
        }
    }
}
