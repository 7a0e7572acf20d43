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
        /// Sets the initialization flag under lock, once; the host calls it when the registry is
        /// filled. No further initialization is performed.
        /// </summary>
        public void Initialize()
        {
            lock(_sync)
            {
                if (_init)
                    return;
                _init = true;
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
