/*
 * Builds a message from an error property type by resolving its code and text through reflection.
 * When an entity instance with a path is supplied, it also records that path and the names of the
 * property interfaces involved.
 */
using System;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Exceptions.Properties.WSApplicationError;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;

namespace Weltetra.WSFramework.Exceptions
{
    /// <summary>
    /// Result of ResolveMessage. IsClient stays null unless the message field carries exactly one
    /// MessageTypeClientAttribute.
    /// </summary>
    public class WSResolveMessage
    {
        public string Code;
        public string Message;
        public System.Type ClassType;
        public bool? IsClient;
    }

    public class WSMessage : IWSMessage
    {
        public String MessageCode { get; set; }
        public String InstancePath { get; set; }

        public String Message { get; set; }
        public System.Collections.Generic.IList<String> InstanceProperties { get; set; }

        public WSMessage(Type messageCode, ICommonEntity instance, Type[] propertyInterfaces)
        {
            var wsResolveMessage = ResolveMessage(messageCode);
            MessageCode = wsResolveMessage.Code;
            Message = wsResolveMessage.Message;
            // The path and property names are recorded only when the instance has a non-null
            // InstancePath. Otherwise InstanceProperties stays null even if interfaces are passed.
            if (instance != null && instance.InstancePath != null)
            {
                InstancePath = instance.InstancePath;
                try
                {
                    if (propertyInterfaces != null)
                    {
                        InstanceProperties = new System.Collections.Generic.List<string>();
                        foreach (Type propertyInterface in propertyInterfaces)
                        {
                            // Null interface entries are skipped. Any failure is wrapped in an
                            // ArgumentException whose message text is "propertyInterfaces".
                            if (propertyInterface != null)
                            {
                                // do nazvu InstanceProperty nezapisuj 'I' na zaciatku
                                InstanceProperties.Add(propertyInterface.Name.Substring(1));
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    throw new ArgumentException("propertyInterfaces", e);
                }
            }
        }

        public WSMessage(Type messageCode) : this(messageCode, null, null)
        {
        }


        public WSMessage(Type messageCode, ICommonEntity instance)
            : this(messageCode, instance, null)
        {
        }

        public static WSResolveMessage ResolveMessage(Type code)
        {
            var msg = new WSResolveMessage();
            // For ErrCheckTodayException in
            // Weltetra.WSFramework.Exceptions.Properties.WSApplicationError, the namespace becomes
            // Weltetra.WSFramework.Exceptions.WSApplicationError. That name is looked up as a
            // class in the same assembly, and the code becomes that name plus
            // ".ErrCheckTodayException".
            var codeString = code.Namespace.Replace(".Properties.", ".");
            msg.Code = codeString + "." + code.Name;
            msg.ClassType = code.Assembly.GetType(codeString);
            var messageInfo = msg.ClassType.GetField(code.Name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            // The message text is the value of the public static field named like the error type,
            // and it is cast to String. The attribute lookup ignores inherited attributes.
            msg.Message = (String)messageInfo.GetValue(null);
            var objs = messageInfo.GetCustomAttributes(typeof(MessageTypeClientAttribute), false);
            if (objs != null && objs.Length == 1)
            {
                var attribute = (MessageTypeClientAttribute)objs[0];
                msg.IsClient = attribute.IsClient;
            }
            return msg;
        }
    }
}
