// Stand-in for the user-activity storage server behind IActivitySvc (Weltetra.TaldeRa.UserActivity.Svc.Interfaces); the real server exists
// nowhere. It keeps the committed activities in memory for as long as it runs.
namespace ActivitySvc
{
    using System;
    using System.Collections.Concurrent;
    using System.Linq;
    using System.ServiceModel;

    using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;

    /// <summary>
    /// Keeps every committed activity by its ActivityId (a second commit of the same id replaces
    /// the first, so a client that resends after a lost reply stores it once) and answers
    /// GetActivity/GetActivities from them. An activity committed without a User gets the
    /// UserAnonymousName header the client sends with every call.
    /// Host it with <see cref="CreateHost"/>: a BasicHttpBinding endpoint at <see cref="EndpointName"/> that
    /// carries an <see cref="Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior"/> (needed under Mono).
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
    public class ActivityWcfSvc : IActivitySvc
    {
        public const string EndpointName = "ActivitySvc.svc";
        public const string HeaderNamespace = "http://www.weltetra.com/TaldeRa/IActivitySvc";

        private readonly ConcurrentDictionary<Guid, ActivityDto> mActivities = new ConcurrentDictionary<Guid, ActivityDto>();

        /// <summary>
        /// Creates a host for <paramref name="service"/> at <paramref name="baseAddress"/> + <see cref="EndpointName"/>; the caller opens it.
        /// </summary>
        public static ServiceHost CreateHost(ActivityWcfSvc service, Uri baseAddress)
        {
            // The endpoint's own address is the host's base: Mono listens on a host's base address,
            // so two hosts on one base address would clash.
            var host = new ServiceHost(service, new Uri(baseAddress, EndpointName));
            host.AddServiceEndpoint(typeof(IActivitySvc), Bindings.Create(), "").Behaviors.Add(new Weltetra.TaldeRa.Core.Svc.XmlSerializerFormatBehavior());
            return host;
        }

        public void CommitActivity(ActivityDto Activity)
        {
            if (Activity == null) throw new ArgumentNullException("Activity");
            if (Activity.User == null) Activity.User = ReadHeader("UserAnonymousName");
            mActivities[Activity.ActivityId] = Activity;
        }

        /// <summary>
        /// Null when no activity has that id.
        /// </summary>
        public ActivityDto GetActivity(Guid guid)
        {
            ActivityDto activity;
            return mActivities.TryGetValue(guid, out activity) ? activity : null;
        }

        /// <summary>
        /// Matching activities ordered by start time, then paged; a null filter matches all.
        /// </summary>
        public ActivityDto[] GetActivities(ActivityFilter filter)
        {
            filter = filter ?? new ActivityFilter();
            var found = mActivities.Values.Where(a =>
                (!filter.StartTimeFrom.HasValue || a.StartTime >= filter.StartTimeFrom.Value)
                && (!filter.StartTimeTo.HasValue || a.StartTime <= filter.StartTimeTo.Value)
                && (!filter.EndTimeFrom.HasValue || a.EndTime >= filter.EndTimeFrom.Value)
                && (!filter.EndTimeTo.HasValue || a.EndTime <= filter.EndTimeTo.Value)
                && (filter.Workstation == null || string.Equals(a.Workstation, filter.Workstation, StringComparison.OrdinalIgnoreCase))
                && (filter.User == null || string.Equals(a.User, filter.User, StringComparison.OrdinalIgnoreCase)))
                .OrderBy(a => a.StartTime)
                .Skip(filter.PageStartIndex);
            return (filter.PageSize.HasValue ? found.Take(filter.PageSize.Value) : found).ToArray();
        }

        private static string ReadHeader(string name)
        {
            var headers = OperationContext.Current == null ? null : OperationContext.Current.IncomingMessageHeaders;
            int index = headers == null ? -1 : headers.FindHeader(name, HeaderNamespace);
            return index < 0 ? null : headers.GetHeader<string>(index);
        }
    }
}
