// Stand-in for the GameAnalytics SDK (an analytics service): events are recorded and printed.
using System;
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public enum GAErrorSeverity
    {
        Error,
        Critical
    }

    public enum GAProgressionStatus
    {
        Start,
        Complete
    }

    public static class GameAnalytics
    {
        public static readonly List<string> Events = new List<string>();

        public static void NewErrorEvent(GAErrorSeverity severity, string message)
        {
            Record("Error:" + severity + ":" + message);
        }

        public static void NewProgressionEvent(GAProgressionStatus status, string progression01, string progression02)
        {
            Record("Progression:" + status + ":" + progression01 + ":" + progression02);
        }

        private static void Record(string gaEvent)
        {
            // Nothing leaves the process here, unlike the SDK, which uploads events.
            Events.Add(gaEvent);
            Console.WriteLine("GameAnalytics " + gaEvent);
        }
    }
}
