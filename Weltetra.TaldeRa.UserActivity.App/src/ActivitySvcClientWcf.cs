/*
 * Thin WCF proxy for IActivitySvc: each operation forwards its argument to ClientBase's Channel
 * and returns the result. It catches nothing, so communication errors and faults reach the caller
 * as thrown.
 */
using System;

using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

namespace Weltetra.TaldeRa.UserActivity.App {
    
    
    internal class ActivitySvcClientWcf : System.ServiceModel.ClientBase<Weltetra.TaldeRa.UserActivity.Svc.Interfaces.IActivitySvc>, Weltetra.TaldeRa.UserActivity.Svc.Interfaces.IActivitySvc {
        
        public ActivitySvcClientWcf() {
        }
        
        /// <summary>
        /// The name selects an endpoint element in the application's configuration, from which
        /// ClientBase takes the address and binding.
        /// </summary>
        public ActivitySvcClientWcf(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public void CommitActivity(Weltetra.TaldeRa.UserActivity.Svc.Interfaces.ActivityDto activity) {
            base.Channel.CommitActivity(activity);
        }
        public Weltetra.TaldeRa.UserActivity.Svc.Interfaces.ActivityDto GetActivity(Guid guid)
        {
            return base.Channel.GetActivity(guid);
        }
        public Weltetra.TaldeRa.UserActivity.Svc.Interfaces.ActivityDto[] GetActivities(Weltetra.TaldeRa.UserActivity.Svc.Interfaces.ActivityFilter filter)
        {
            return base.Channel.GetActivities(filter);
        }
    }
}
