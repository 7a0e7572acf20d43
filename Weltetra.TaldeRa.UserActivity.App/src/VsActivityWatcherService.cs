namespace Weltetra.TaldeRa.UserActivity.App {
    using System;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Weltetra.TaldeRa.UserActivity.App.Interfaces;
    using Weltetra.TaldeRa.UserActivity.App.Properties;
    using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
    using Weltetra.TaldeRa.UserActivity.App.ActivityWatchers;

    [ServiceBehavior()]
    public class VsActivityWatcherService : IVsActivityWatcherService {

        public delegate void EventNotifiedHandler(IdeEventDto eventDto);

        public static event EventNotifiedHandler EventNotified;

        /// <summary>
        /// Notifies from VisualStudio about a State Change event
        /// </summary>
        /// <param name="eventDto"></param>
        [OperationBehavior]
        public void NotifyIdeStateChange(IdeStateChangeDto eventDto) {
            RaiseEventNotified(eventDto);
        }

        /// <summary>
        /// Notifies from VisualStudio about a Document Operation event
        /// </summary>
        /// <param name="eventDto"></param>
        [OperationBehavior]
        public void NotifyIdeDocumentOperation(IdeDocumentOperationDto eventDto) {
            RaiseEventNotified(eventDto);
        }
        
        /// <summary>
        /// Notifies from VisualStudio about a Project Operation event
        /// </summary>
        /// <param name="eventDto"></param>
        [OperationBehavior]
        public void NotifyIdeProjectOperation(IdeProjectOperationDto eventDto) {
            RaiseEventNotified(eventDto);
        }

        /// <summary>
        /// Notifies from VisualStudio about a Checkin event
        /// </summary>
        /// <param name="eventDto"></param>
        [OperationBehavior]
        public void NotifyIdeCheckin(IdeCheckinDto eventDto) {
            RaiseEventNotified(eventDto);
        }

        /// <summary>
        /// Notifies from VisualStudio about a Code Operation event
        /// </summary>
        /// <param name="eventDto"></param>
        [OperationBehavior]
        public void NotifyIdeCodeOperation(IdeCodeOperationDto eventDto) {
            eventDto.Code = eventDto.Code?.Trim();
            if (eventDto.OperationType == IdeCodeOperationTypeEnum.Copy) {
                if (String.IsNullOrWhiteSpace(WebBrowserWatcher.LastCopiedText) || WebBrowserWatcher.LastCopiedText.Trim() != eventDto.Code) {
                    return;
                }
            }
            if (Settings.Default.IncludeCodeInEvents) {
                if ((eventDto.Code != null) && (eventDto.Code.Length > Settings.Default.CodeInEventsLength)) {
                    eventDto.Code = eventDto.Code.Substring(0, Settings.Default.CodeInEventsLength);
                }
            }
            else {
                eventDto.Code = null;
            }
            RaiseEventNotified(eventDto);
        }

        private void RaiseEventNotified(IdeEventDto eventDto) {
            if(EventNotified != null) {
                EventNotified(eventDto);
            }
        }

    }
}
