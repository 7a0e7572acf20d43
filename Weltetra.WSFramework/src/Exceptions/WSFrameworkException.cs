/*
 * Builds the state shared by the framework's exceptions from an error-code type. The constructor
 * resolves that type to a code and message through WSMessage and derives IsClientError from the
 * message class attribute and the resolved IsClient flag. It can also record an entity path with
 * property names, and finally formats the message with the given parameters. WSFrameworkFault
 * reads these values from each exception in a chain.
 */
using System;
using System.Collections.Generic;
using Weltetra.WSFramework.Interface.Entity;
using IFramework = Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Exceptions
{
    /**
     * This class represents general WSFramework exception.
     * It encapsulates error code and all other messages representing
     * exception in WSFramework.
     */
    [Serializable()]
    public abstract class WSFrameworkException : Exception
    {
        /// <summary>
        /// Backs the overridden Message; the base Exception receives null as its message.
        /// </summary>
        protected string _message;

        /**
         * ERROR CODE
         */
        public string ErrorCode { get; set; }
        /**
         * FLAG indicating whether the message is a server or client side.
         */
        public bool IsClientError { get; set; }

        /**
         * XPATH of the object instance UID of which cause the error
         */
        public string InstancePath { get; set; }
        /**
         * List of properties UIDs of object instance which are causing the error
         */
        public List<String> InstanceProperties { get; set; }
        /**
         * LIST OF MESSAGES PARAMETERS
         */
        public List<String> Params { get; set; }

        /**
         * GENERIC MESSAGE GENERATED FROM APPLICATION PARAMETERS
         */
        public override string Message { get { return _message; } }

        public WSFrameworkException(Type errorCode, ICommonEntity instance, Type[] propertyInterfaces,
            Exception innerEx, params string[] paramList
            )
            : base(null, innerEx)
        {
            if (errorCode == null) 
            {
                throw new ArgumentNullException("errorCode");            
            }
            IsClientError = false;
            try
            {
                WSResolveMessage msg = WSMessage.ResolveMessage(errorCode);
                _message = msg.Message;
                ErrorCode = msg.Code;
                // The resolved message class must carry exactly one MessageClassTypeAttribute.
                // Having none or several throws, and the catch below rewraps that as
                // ArgumentException("errorCode").
                object[] attrSet = msg.ClassType.GetCustomAttributes(typeof(Attributes.MessageClassTypeAttribute), false);
                if (attrSet != null && attrSet.Length == 1)
                {
                    Attributes.MessageClassTypeAttribute cta = (Attributes.MessageClassTypeAttribute)attrSet[0];
                    if (cta.MessageClassType == IFramework.WSMessageClassTypeEnum.ApplicationError)
                    {
                        IsClientError = true;
                    }
                }
                else
                {
                    throw new ArgumentException("errorClass");
                }
                // A non-null IsClient from the resolved message overrides the attribute-based
                // value in either direction.
                if (msg.IsClient != null)
                {
                    IsClientError = (bool)msg.IsClient;    
                }
            }
            catch (Exception e)
            {
                // Any failure while resolving, including the attribute-count case, surfaces as an
                // ArgumentException that names errorCode and carries the cause as its inner
                // exception.
                throw new ArgumentException("errorCode", e);
            }
            // Without an instance path, propertyInterfaces is ignored, and InstancePath and
            // InstanceProperties stay null.
            if (instance != null && instance.InstancePath != null)
            {
                InstancePath = instance.InstancePath;
                try
                {
                    if (propertyInterfaces != null)
                    {
                        InstanceProperties = new List<string>();
                        foreach (Type pType in propertyInterfaces)
                        {
                            if (pType != null)
                            {
                                // Drops the first character of the type name, so an interface
                                // named IAmount is stored as Amount. Null entries are skipped.
                                InstanceProperties.Add(pType.Name.Substring(1));
                            }
                        }

                    }
                }
                catch (Exception e)
                {
                    throw new ArgumentException("propertyInterfaces", e);
                }
            }
            if (paramList != null)
            {
                Params = new List<string>(paramList);
                // Each string fills the matching placeholder: "Value {0} exceeds {1}" with ["5",
                // "3"] gives "Value 5 exceeds 3". This runs outside the try, so a FormatException
                // is not rewrapped.
                _message = string.Format(_message, paramList);
            }
        }    
    }
}
