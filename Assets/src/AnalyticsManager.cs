/*
 * Forwards a progression status and two progression names to GameAnalytics as a single progression
 * event.
 */
using GameAnalyticsSDK;

public static class AnalyticsManager {
    public static void SendProgressionEvent(GAProgressionStatus status, string progression01, string progression02) {
        GameAnalytics.NewProgressionEvent(status, progression01, progression02);
    }
}
