using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework
{
    /// <summary>
    /// Initialize any services or resources at initialization phases each service could reqires their private logic
    /// </summary>
    [Component]
    public class WSInitializeService : IService, IWSInitializeService
    {
        #region Interface Implementations

        /// <summary>
        /// Checks the initialization flag under lock; no further initialization is performed.
        /// </summary>
        public void Initialize()
        {
            // Initialize only reads the shared static flag under the lock; nothing here sets it,
            // so the method has no further effect.
            lock(_sync)
            {
                if (_init)
                    return;
            }

        }

        #endregion Interface Implementations

        #region IService Implementations

        public void StartService()
        {
        }

        public void StopService()
        {
        }

        #endregion IService Implementations

        /// <summary>
        /// The flag and lock are static, so they are shared by every instance of this service.
        /// </summary>
        protected static bool _init = false;
        protected static object _sync = new object();
    }
}
