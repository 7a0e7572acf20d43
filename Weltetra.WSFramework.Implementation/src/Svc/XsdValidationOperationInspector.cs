/*
 * Validates REST and WCF message bodies against one XSD, acting as an operation inspector in both
 * pipelines. Setting XsdFile loads the schema into a fresh schema set. ValidationErrorHandler must
 * also be set before any message arrives, since every validation checks both. Requests are checked
 * on start and replies on successful end, while faults and subscriptions are ignored. Errors go to
 * the handler's input or output method by direction, whether they come through the reader's
 * validation event or as a thrown XmlSchemaValidationException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using Weltetra.Gems.Trace;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.Interface;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Svc
{
    [Component]
    public class XsdValidationOperationInspector : IWcfXsdValidationOperationInspector, IRestXsdValidationOperationInspector
    {
        private string mXsdFile;
        private XmlSchemaSet mSchemas;

        public string XsdFile
        {
            get
            {
                return mXsdFile;
            }
            // If loading fails, FileLoadException escapes this setter. By then mXsdFile already
            // holds the new path and mSchemas is a new, empty set.
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("xsdFile");
                }

                mXsdFile = PathHelper.GetAbsolutePath(value);
                mSchemas = new XmlSchemaSet();
                mSchemas.Add(LoadXmlSchemaFromFile(mXsdFile));                               
            }
        }

        public IXsdValidationErrorHandler ValidationErrorHandler
        {
            get;
            set;
        }

        int IRestOperationInspector.Priority
        {
            get
            {
                return DefaultPriorities.XsdValidation;
            }
        }

        int IWcfOperationInspector.Priority
        {
            get
            {
                return DefaultPriorities.XsdValidation;
            }
        }

        void IRestOperationInspector.OnStart(IRestServiceOperationDesc serviceOperation, object req, string requestContent, string xmlRequestMsg)
        {
            this.ValidateMessageBody(xmlRequestMsg, true);
        }

        /// <summary>
        /// The REST path skips validation when the reply has no XML form; the WCF path below always
        /// validates.
        /// </summary>
        void IRestOperationInspector.OnSuccessfulEnd(IRestServiceOperationDesc serviceOperation, object repl, string replyContent, string xmlReplyMsg)
        {
            if (null != xmlReplyMsg)
            {
                this.ValidateMessageBody(xmlReplyMsg, false);
            }
        }

        void IRestOperationInspector.OnFault(IRestServiceOperationDesc serviceOperation, Exception ex, string replyContent, string xmlReplyMsg)
        {
            // NOP
        }

        void IRestOperationInspector.OnSubscribe(IRestServiceDesc serviceDesc)
        {
            // NOP
        }

        void IWcfOperationInspector.OnStart(MethodInfo serviceOperation, object req, string requestMessageBody)
        {
            this.ValidateMessageBody(requestMessageBody, true);
        }

        void IWcfOperationInspector.OnSuccessfulEnd(MethodInfo serviceOperation, object repl, string replyMessageBody)
        {
            this.ValidateMessageBody(replyMessageBody, false);
        }

        void IWcfOperationInspector.OnFault(MethodInfo serviceOperation, Exception ex, string faultMessageBody)
        {
            // NOP
        }

        void IWcfOperationInspector.OnSubscribe(Type contractType, IList<MethodInfo> serviceOperations)
        {
            // NOP
        }

        private void ValidateMessageBody(string msgBody, bool isInputMessage)
        {
            if (null == this.mSchemas)
            {
                throw new ArgumentNullException("XsdFile");
            }

            if (null == ValidationErrorHandler)
            {
                throw new ArgumentNullException("ValidationErrorHandler");
            }

            // With a debugger attached, the whole body is written to the debugger output before
            // validation.
            if (Debugger.IsAttached)
            {
                Debugger.Log(0, "WcfXsdValidation", string.Format("Validating {0} message :\n", isInputMessage ? "input" : "output"));
                Debugger.Log(0, "WcfXsdValidation", msgBody);
                Debugger.Log(0, "WcfXsdValidation", "\n");
            }          

            try
            {
                var xmlreaderSettings = new XmlReaderSettings();
                xmlreaderSettings.ValidationType = ValidationType.Schema;
                xmlreaderSettings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
                if (isInputMessage)
                {
                    xmlreaderSettings.ValidationEventHandler += (sender, e) => ValidationErrorHandler.HandleInMessageValidationError(e.Exception);
                }
                else
                {
                    xmlreaderSettings.ValidationEventHandler +=
                        (sender, e) =>
                        {
                            // Output failures also trace the full message body before the handler
                            // is called.
                            Tracer.WriteError("XsdValidation", string.Format("Output xsd validation failed for msg : {0}{1}", Environment.NewLine, msgBody));
                            ValidationErrorHandler.HandleOutMessageValidationError(e.Exception);
                        };
                }

                xmlreaderSettings.Schemas = this.mSchemas;
                xmlreaderSettings.CloseInput = true;
                using (var reader = XmlReader.Create(new StringReader(msgBody), xmlreaderSettings))
                {
                    // Before the first Read the reader is at depth 0, so the loop reads until the
                    // end tag of the root element and stops there; content after it is not read.
                    // Validation happens as a side effect of reading.
                    int docElementDepth = reader.Depth;
                    while (reader.Read() && (reader.Depth != docElementDepth || XmlNodeType.EndElement != reader.NodeType))
                    {
                    }                    
                }
            }
            catch (XmlSchemaValidationException ex)
            {                
                // Errors that are thrown rather than raised through the event are routed to the
                // same handler methods by direction.
                if (isInputMessage)
                {
                    ValidationErrorHandler.HandleInMessageValidationError(ex);
                }
                else
                {
                    ValidationErrorHandler.HandleOutMessageValidationError(ex);
                }                
            }
        }

        /// <summary>
        /// Wraps any failure, whether a missing file or a malformed schema, in FileLoadException
        /// carrying the path, with the original as the inner exception.
        /// </summary>
        private XmlSchema LoadXmlSchemaFromFile(string schemaFile)
        {
            try
            {
                using (var xmlReader = XmlReader.Create(schemaFile))
                {
                    return XmlSchema.Read(xmlReader, null);
                }
            }
            catch (Exception ex)
            {
                throw new FileLoadException(string.Format("Unable to load xml schema from '{0}'. See inner exception for details", schemaFile), ex);
            }
        }
    }
}
