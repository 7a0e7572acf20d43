using Weltetra.WSFramework.Svc;
using System.Web;

namespace Weltetra.WSFramework.BaseInterfaces.Svc
{
    /// <summary>
    /// Simulates HttpRequest and it's application contexts in WCF environment.
    /// Used from code running in both ASP and non-ASP envirounment.
    /// </summary>
    public class DummyRequestContext
    {
        /// <summary>
        /// Slot key in CallContextManager, so one instance is shared per call context.
        /// </summary>
        static readonly string DataSlotName = "DummyRequestContext";
        
        /// <summary>
        /// HTTP request cookie collection.
        /// </summary>
        public HttpCookieCollection Cookies { get; private set; }
                
        /// <summary>
        /// Current DummyRequestContext Can be null if not initialized (not in WCF context).
        /// </summary>
        public static DummyRequestContext Current
        {
            get { return (DummyRequestContext)CallContextManager.GetData(DataSlotName); }
        }
        
        /// <summary>
        /// If context is not initialized it initializes it.
        /// </summary>
        public static DummyRequestContext Ensure()
        {
            // Created and stored on first use. Later calls in the same call context get the same
            // instance.
            var context = Current;
            if (context == null)
            {
                context = new DummyRequestContext();
                CallContextManager.SetData(DataSlotName, context);
            }
            return context;
        }

        /// <summary>
        /// Private, so instances come only from Ensure, which also registers them.
        /// </summary>
        private DummyRequestContext()
        {
            this.Cookies = new HttpCookieCollection();
        }
    }
}
