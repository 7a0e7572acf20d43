using System;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Svc.Rest
{
    /// <summary>
    /// Base class for services 
    /// </summary>
    public class BaseComponentService : IService
    {
        private bool mIsStarted = false;
        /// <summary>
        /// Checks whether service was started and throws an exception if service was not yet started
        /// </summary>
        protected void CheckStarted()
        {
            // Derived services call this before using state that OnStartService sets up.
            if (!mIsStarted)
                throw new InvalidOperationException("Service has not yet been started");
        }
        /// <summary>
        /// Starts service
        /// </summary>
        /// <exception cref="System.InvalidOperationException">
        /// Service has been already started</exception>
        public void StartService()
        {
            if (mIsStarted)
                throw new InvalidOperationException("Service has been already stared");
            // Flag is set before OnStartService, so a failing start still leaves the service
            // marked started and a second StartService throws.
            mIsStarted = true;
            OnStartService();
        }
        /// <summary>
        /// Stops service
        /// </summary>
        public void StopService()
        {
            // Stopping is allowed even if never started; OnStopService still runs.
            mIsStarted = false;
            OnStopService();
        }
        /// <summary>
        /// When overridden in a derived class, it is called when service starts
        /// </summary>
        protected virtual void OnStartService() { }
        /// <summary>
        /// When overridden in a derived class, it is called when service stops
        /// </summary>
        protected virtual void OnStopService() { }
    }
}
