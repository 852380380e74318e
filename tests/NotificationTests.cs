/*
 * Checks that reminder notifications follow application focus. Losing focus before the game has
 * started schedules nothing. Losing focus once two exploration tasks and two troop movements are
 * running schedules five reminders, and regaining focus cancels them all. A second test replaces
 * the manager's singleton through reflection, so initialisation is only seen after a frame has
 * run.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UTNotifications;
using Xunit;

public class NotificationTests
{
    [Fact]
    public void LosingFocusSchedulesTheRemindersAndGainingFocusCancelsThem()
    {
        using (var game = new Game())
        {
            // Cancelling first removes reminders left over from an earlier test, so the empty
            // check reflects only this loss of focus.
            Manager.Instance.CancelAllNotifications();
            EngineHost.SendApplicationMessage("OnApplicationFocus", false);
            Assert.Empty(Manager.Instance.Scheduled);

            game.Started();
            Assert.True(Game.RunUntil(() => ExplorationManager.Instance.ExploreTasks.Count == 2 && Troops.Instance.TroopMovements.Count == 2, 30f));
            EngineHost.SendApplicationMessage("OnApplicationFocus", false);
            var scheduled = Manager.Instance.Scheduled;
            Assert.Equal(5, scheduled.Count);
            // Timed reminders are checked within a 100-second window because game time passes
            // before focus is lost. The reminders with ids 1 and 3 have fixed delays and must
            // match exactly.
            Assert.Single(scheduled, n => n.Text == "Barracks is ready." && n.TriggerInSeconds > 3500 && n.TriggerInSeconds <= 3600);
            Assert.Single(scheduled, n => n.Title == "Your troops are back" && n.TriggerInSeconds > 1100 && n.TriggerInSeconds <= 1200);
            Assert.Single(scheduled, n => n.Title == "Your troops are back" && n.TriggerInSeconds > 5300 && n.TriggerInSeconds <= 5400);
            Assert.Equal(172800, scheduled.Single(n => n.Id == 1).TriggerInSeconds);
            Assert.Equal(691200, scheduled.Single(n => n.Id == 3).TriggerInSeconds);

            EngineHost.SendApplicationMessage("OnApplicationFocus", true);
            Assert.Empty(Manager.Instance.Scheduled);
        }
    }

    [Fact]
    public void TheStartInitialisesTheNotificationService()
    {
        // Nulling the private static field makes Manager.Instance build a fresh manager, so
        // Initialized starts false whatever earlier tests did.
        typeof(Manager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        using (new Game())
        {
            Assert.False(Manager.Instance.Initialized);
            Game.RunUntil(() => false, 0.1f);
            Assert.True(Manager.Instance.Initialized);
        }
    }
}
