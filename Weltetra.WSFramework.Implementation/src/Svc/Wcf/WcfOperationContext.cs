/*
 * Holds ambient data for the current WCF call, namely the invoked operation method and the request
 * body text, stored through CallContextManager under one fixed key. Current creates an instance
 * and stores it on first read, so reads within the same call context share that instance.
 * DisposeCurrent clears the slot, and the next read of Current starts with a fresh, empty
 * instance.
 */
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Reflection;

namespace Weltetra.WSFramework.Svc.Wcf
{
    internal class WcfOperationContext
    {
        #region Properties

        /// <summary>
        /// Set only within this assembly; it stays null until set.
        /// </summary>
        public MethodInfo ServiceOperation { get; internal set; }

        public string RequestMsgBody { get; internal set; }

        #endregion Properties

        #region Methods

        public static WcfOperationContext Current
        {
            get
            {
                WcfOperationContext current = (WcfOperationContext)CallContextManager.GetData(CurrentInstanceDataKey);
                if (null == current)
                {
                    current = new WcfOperationContext();
                    // The new instance is stored before it is returned, so reads later in the same
                    // context see the same object.
                    CallContextManager.SetData(CurrentInstanceDataKey, current);
                }

                return current;
            }
        }

        internal static void DisposeCurrent()
        {
            WcfOperationContext current = (WcfOperationContext)CallContextManager.GetData(CurrentInstanceDataKey);
            if (null != current)
            {
                // Only the key's value is cleared; any caller still holding the old instance keeps
                // its data.
                CallContextManager.SetData(CurrentInstanceDataKey, null);
            }
        }

        #endregion Methods

        private static readonly string CurrentInstanceDataKey = "WcfOperationContext.Current";
    }
}
