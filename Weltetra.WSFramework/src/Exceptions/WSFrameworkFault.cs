using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Transaction;

namespace Weltetra.WSFramework.Exceptions
{
    /// <summary>
    /// Item of exception.
    /// </summary>
    [Serializable]
    [XmlType("Item")]
    public class WSFrameworkFaultItem
    {
        /// <summary>
        /// Error code
        /// </summary>
        public String ErrorCode;

        /// <summary>
        /// List of parameters for error message string formatting
        /// </summary>
        [XmlArray("ParamList")]
        [XmlArrayItem("Param")]
        public List<string> Params;

        /// <summary>
        /// Xpath. This is separated from text message because WCF can localize only text
        /// messages not instance specific values like XPath.
        /// </summary>
        [XmlArray("XPathList")]
        [XmlArrayItem("XPath")]
        public List<string> InstancePath;

        /// <summary>
        /// Text error message
        /// </summary>
        public String Message;

        /// <summary>
        /// Exception stack trace
        /// </summary>
        public String StackTrace;
        
        /// <summary>
        /// Exception or error type. I.e. whether it is Client's error, server's Operation failure etc.
        /// </summary>
        public WSFrameworkExceptionTypeEnum ExceptionType;
    }

    /// <summary>
    /// Exception items utilize XPath expressions, where object and object properties are referenced with short namespaces 
    /// (ns0, ns1, ...).
    /// This is the only way how to include entity XPath into localized error message.
    /// </summary>
    [Serializable]
    [XmlType("XPathNs")]
    public class WSFrameworkNamespaceItem
    {
        ///<summary>
        /// Short namespace, ie. ns0 etc.
        ///</summary>
        public String NsPrefix { get; set; }
        ///<summary>
        /// Full Namespace (URI)
        ///</summary>
        public String NsFull { get; set; }
    }


    /// <summary>
    /// Soap fault details. It contains the list of messages (WSApplicationException or WSInfrastructureException)
    /// that were generated during the processing of client's request. Each message is accessible by the ItemList list.
    /// </summary>
    /// <seealso cref="Weltetra.WSFramework.Exceptions.WSFrameworkFaultItem"/>
    [Serializable]
    [XmlRoot(Namespace = "http://www.vendor.example/Weltetra/WSFramework/Exceptions")]
    public class WSFrameworkFault
    {
        /// <summary>
        /// References the id of callId in WSTransactionContext.
        /// </summary>
        /// <seealso cref="Weltetra.WSFramework.Transaction.WSTransactionContext"/>
        public String CallId;

        /// <summary>
        /// List of namespaces that are used in this exception (mainly in XPath)
        /// </summary>
        public List<WSFrameworkNamespaceItem> NsList;
    
        /// <summary>
        /// List of error messages Items.
        /// </summary>
        public List<WSFrameworkFaultItem> ItemList;

        /// <summary>
        /// Flag that says whether client made an error when performing operation (or server's error).
        /// It also says whether OperationFailureException or InputValidationFailureException is in SOAP Fault.
        /// </summary>
        [NonSerialized]
        [XmlIgnore]
        public bool IsClientError;

        /// <summary>
        /// Create SOAP Fault
        /// </summary>
        public WSFrameworkFault()
        {
        }

        /// <summary>
        /// Builds one item per exception along the InnerException chain, outermost first.
        /// Non-framework exceptions contribute only their message, stack trace and the Internal
        /// type.
        /// </summary>
        public WSFrameworkFault(WSFrameworkException ex, IWSTransactionContext tcx)
        {
            if (tcx != null)
            {
                // CallId stays null without a context.
                CallId = tcx.CallId;                
            }

            ItemList = new List<WSFrameworkFaultItem>();
            // This local hides the field. It ends up holding the flag of the innermost framework
            // exception. When the chain has none, the field keeps its default false.
            bool? IsClientError = null;
            bool hasXPath = false;
            for ( Exception iex = ex; (iex != null) ; iex = iex.InnerException )             
            {
                WSFrameworkFaultItem item = new WSFrameworkFaultItem();
                ItemList.Add(item);

                if (iex is WSFrameworkException)
                {
                    WSFrameworkException wsfex = iex as WSFrameworkException;
                    item.ErrorCode = wsfex.ErrorCode;
                    if (wsfex.InstanceProperties != null)
                    {
                        List<string> propList = new List<string>();
                        foreach (string prop in wsfex.InstanceProperties)
                        {
                            // Path and property name are joined with no separator inserted.
                            propList.Add(wsfex.InstancePath + prop);
                        }
                        item.InstancePath = propList;
                        hasXPath = true;
                    }
                    // The exception's Params list is shared, not copied.
                    item.Params = wsfex.Params;
                    IsClientError = wsfex.IsClientError;
                }

                item.Message = iex.Message;
                item.StackTrace = iex.StackTrace;
                // A WSFrameworkException outside these three subclasses is typed Internal, even
                // though its code and params were copied above.
                if (iex is WSApplicationException)
                    item.ExceptionType = WSFrameworkExceptionTypeEnum.Application;
                else if (iex is WSInfrastructureException)
                    item.ExceptionType = WSFrameworkExceptionTypeEnum.Infrastructure;
                else if (iex is WSSecurityException )
                    item.ExceptionType = WSFrameworkExceptionTypeEnum.Security;
                else
                    item.ExceptionType = WSFrameworkExceptionTypeEnum.Internal;
            }
            if (IsClientError != null)
            {
                this.IsClientError = (bool)IsClientError;
            }

            // Namespaces are listed only when some item carries an XPath. This needs a stored
            // transaction context. Without one, GetTransactionContextInternal throws a plain
            // Exception from inside this constructor.
            if (hasXPath)
            {
                WSTransactionContext wstx = WSTransactionContext.GetTransactionContextInternal();
                IDictionary<string, string> nsmap = wstx.InputXmlNamespaceMap;
                NsList = new List<WSFrameworkNamespaceItem>();
                foreach(KeyValuePair<string, string> item in nsmap)
                {
                    WSFrameworkNamespaceItem ns = new WSFrameworkNamespaceItem();
                    // The map is keyed by full URI with the short prefix as value, as
                    // GetNamespacePrefix fills it.
                    ns.NsFull = item.Key;
                    ns.NsPrefix = item.Value;
                    NsList.Add(ns);
                }
            }
        }
    }
}
