using System.Web;
using Weltetra.Component.Interfaces;

namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// Service host.
    /// </summary>
    public interface IRestServiceHost: IService
    {
        /// <summary>
        /// On application start event.
        /// </summary>
        void OnApplicationStart();

        /// <summary>
        /// On application error event.
        /// </summary>
        void OnApplicationError(HttpApplication app);
    }
}
