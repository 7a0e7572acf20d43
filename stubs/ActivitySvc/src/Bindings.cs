// Stand-in for the user-activity servers behind IActivitySvc and IRecommendationSvc (Weltetra.TaldeRa.UserActivity.Svc.Interfaces): the
// binding both endpoints use.
namespace ActivitySvc
{
    using System.ServiceModel;

    public static class Bindings
    {
        /// <summary>
        /// BasicHttpBinding that takes an activity of any size (an activity holds every event of a
        /// working stretch).
        /// </summary>
        public static BasicHttpBinding Create()
        {
            var binding = new BasicHttpBinding { MaxReceivedMessageSize = int.MaxValue };
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            return binding;
        }
    }
}
