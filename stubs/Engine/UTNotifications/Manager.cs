// Stand-in for the UTNotifications package (a device's notification service): it keeps the list
// of scheduled notifications.
using System.Collections.Generic;

namespace UTNotifications
{
    public class ScheduledNotification
    {
        public int TriggerInSeconds;
        public string Title;
        public string Text;
        public int Id;
    }

    public class Manager
    {
        private static Manager _instance;

        public static Manager Instance
        {
            get { return _instance ?? (_instance = new Manager()); }
        }

        public bool Initialized { get; private set; }

        public readonly List<ScheduledNotification> Scheduled = new List<ScheduledNotification>();

        /// <summary>
        /// All three arguments are ignored and success is always reported; the package sets up the
        /// device's notification service here.
        /// </summary>
        public bool Initialize(bool willHandleReceivedNotifications, int startId, bool incrementalId)
        {
            Initialized = true;
            return true;
        }

        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id,
            IDictionary<string, string> userData, string notificationProfile)
        {
            Scheduled.RemoveAll(n => n.Id == id);
            Scheduled.Add(new ScheduledNotification { TriggerInSeconds = triggerInSeconds, Title = title, Text = text, Id = id });
        }

        public void CancelAllNotifications()
        {
            Scheduled.Clear();
        }
    }
}
