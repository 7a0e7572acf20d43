/*
 * Keeps named values for the current call in one of three stores, checked in the same order by
 * SetData and GetData: the WCF OperationContext, then HttpContext.Items, then a named thread data
 * slot. Under WCF, the values live in a private CallContextManager attached to the
 * OperationContext as an extension. GetData finds a value only when it runs in the same call,
 * request or thread as the SetData that stored it.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Web;

namespace Weltetra.WSFramework.Svc
{
    /**
     * This class allows you to store some information in the context of the current call
     * (WCF operation, HTTP request or thread).
     */
    public class CallContextManager
    {
        /// <summary>
        /// Per-operation store, used only in the WCF branch. Setting an existing name replaces its
        /// value.
        /// </summary>
        private Dictionary<string, object> mContextData = new Dictionary<string, object>();

        private static bool IsInWcfContext
        {
            get { return (null != OperationContext.Current); }
        }

        /// <summary>
        /// Private, because instances are made only in GetCallContextManagerFromOperationContext.
        /// </summary>
        private CallContextManager()
        {
        }

        private static CallContextManager GetCallContextManagerFromOperationContext()
        {
            OpContextExtension ext = OperationContext.Current.Extensions.Find<OpContextExtension>();
            // The first SetData or GetData of an operation adds the extension, so later calls in
            // that operation share one dictionary.
            if (ext == null)
            {
                ext = new OpContextExtension(new CallContextManager());
                OperationContext.Current.Extensions.Add(ext);
            }
            return ext.CallContextManager;
        }

        /**
         * <p>
         * Sets the data.
         * </p>
         * 
         * @param name the name
         * @param value the value
         */
        public static void SetData(string name, object value)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (IsInWcfContext)
            {
                CallContextManager mgr = GetCallContextManagerFromOperationContext();
                mgr.mContextData[name] = value;
            }
            else if (HttpContext.Current != null)
            {
                HttpContext.Current.Items[name] = value;
            }
            else
            {
                // GetNamedDataSlot returns the slot already allocated under this name or allocates
                // a new one, so SetData and GetData meet on the same slot.
                Thread.SetData(Thread.GetNamedDataSlot(name), value);
            }
        }

        /**
         * <p>
         * Gets the data.
         * </p>
         * 
         * @param name the name
         * 
         * @return the data
         */
        public static object GetData(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException("name");
            }
            if (IsInWcfContext)
            {
                CallContextManager mgr = GetCallContextManagerFromOperationContext();
                object val;
                if (mgr.mContextData.TryGetValue(name, out val))
                {
                    return val;
                }
                // An unknown name gives null, as in the other two stores, so a stored null cannot
                // be told apart from a missing entry.
                return null;
            }
            if (HttpContext.Current != null)
            {
                return HttpContext.Current.Items[name];
            }
            return Thread.GetData(Thread.GetNamedDataSlot(name));
        }

        private class OpContextExtension : IExtension<OperationContext>
        {
            public CallContextManager CallContextManager { get; private set; }

            public OpContextExtension(CallContextManager callContextManager)
            {
                CallContextManager = callContextManager;
            }

            public void Attach(OperationContext owner)
            {
            }

            public void Detach(OperationContext owner)
            {
            }
        }
    }
}
