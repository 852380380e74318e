/*
 * Exercises the UI views against a running Game: listing and collecting achievements, closing
 * views, attack confirmation and report views, and the animation callbacks that set the view
 * transition state. Several tests change static shared data (the achievement list, the server
 * state) and restore it in finally blocks, so later tests see the defaults again.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.MarkUX.ViewModels;
using Assets.Script.Game.Entities;
using Assets.Script.Game.Managers;
using MarkUX.Views;
using Newtonsoft.Json.Linq;
using Rivality.Shared.Globals;
using Rivality.Shared.Models.Shared;
using UnityEngine;
using Xunit;

public class ViewTests
{
    /// <summary>
    /// Starts the game and opens the achievements view, then waits up to 30 units of game time
    /// until achievement 2 is listed with its reward button enabled, so callers can assume status
    /// data has arrived.
    /// </summary>
    private static AchievementsView OpenAchievements(Game game)
    {
        game.Started();
        var view = ViewManager.Instance.OpenView<AchievementsView>();
        Assert.True(Game.RunUntil(() => view.Achievements.Exists(a => a.Achievement.Id == 2 && !a.IsRewardButtonDisabled), 30f));
        return view;
    }

    [Fact]
    public void TheViewListsEnabledAchievementsCollectableFirstAndKeepsTen()
    {
        // Adds ten task-less achievements, ids 100 to 109, whose SortIndex equals their id, which
        // makes more entries than the view keeps.
        for (int id = 100; id < 110; id++)
            Achievements.AchievementsList[id] = new SharedAchievement { Id = id, SortIndex = id, Tasks = new List<SharedAchievementTask>() };
        // Disabling id 3 checks that disabled achievements are left out of the list.
        Achievements.AchievementsList[3].IsDisabled = true;
        try
        {
            using (var game = new Game())
            {
                var view = OpenAchievements(game);
                // Collectable id 2 comes first, then 1, then the added ids by SortIndex; only ten
                // are kept, so 108 and 109 drop off.
                Assert.Equal(new[] { 2, 1, 100, 101, 102, 103, 104, 105, 106, 107 }, view.Achievements.Select(a => a.Achievement.Id));
                Assert.Equal(2, view.Achievements[1].Status.Level);
                Assert.Equal(0.4f, view.Achievements[1].Status.CompletionPercentage);
            }
        }
        finally
        {
            // The achievement list is static, so the added entries are removed and id 3 re-enabled
            // even when an assertion fails.
            for (int id = 100; id < 110; id++)
                Achievements.AchievementsList.Remove(id);
            Achievements.AchievementsList[3].IsDisabled = false;
        }
    }

    [Fact]
    public void AClickCollectsACompletedRewardOnce()
    {
        // Holds the live server token for user 0's status of achievement 2 so the claim can be
        // checked and undone afterwards.
        var status = Game.Server.State.SelectToken("Users[0].AchievementStatuses[2]");
        try
        {
            using (var game = new Game())
            {
                var view = OpenAchievements(game);
                // Console output is captured so the collect requests sent by all the clicks below
                // can be counted.
                var output = Scene.Console(() =>
                {
                    Input.mouseButtonDown = true;
                    // The condition is never true, so this only advances the game by 0.1.
                    Game.RunUntil(() => false, 0.1f);
                    Input.mousePosition = new Vector3(20, 0, 0);
                    Game.RunUntil(() => false, 0.1f);
                    // A click made while the mouse is held and moved 20 pixels.
                    view.ButtonClick(new CustomButton { Id = "achievement2" });
                    Input.mouseButtonDown = false;
                    Game.RunUntil(() => false, 0.1f);
                    Input.mousePosition = new Vector3();

                    // A click on a disabled button must not start collecting.
                    view.ButtonClick(new CustomButton { Id = "achievement2", Disabled = true });
                    Assert.False(AchievementsManager.Instance.IsCollecting);

                    view.ButtonClick(new CustomButton { Id = "achievement2" });
                    Assert.True(AchievementsManager.Instance.IsCollecting);
                    // A second click while collecting is still under way.
                    view.ButtonClick(new CustomButton { Id = "achievement2" });
                    Assert.True(Game.RunUntil(() => !AchievementsManager.Instance.IsCollecting
                        && view.Achievements.Find(a => a.Achievement.Id == 2).Status.IsRewardClaimed, 30f));
                });
                // Across the four clicks, exactly one collect request may be logged.
                Assert.Single(output.Split('\n'), l => l.Contains("*Request* Post /achievements/collect"));
                Assert.True((bool) status["IsRewardClaimed"]);
                Assert.True(view.Achievements.Find(a => a.Achievement.Id == 2).IsRewardButtonDisabled);
            }
        }
        finally
        {
            // Resets the shared server state for other tests.
            status["IsRewardClaimed"] = false;
        }
    }

    [Fact]
    public void CloseClickClosesTheView()
    {
        using (new Game())
        {
            var view = ViewManager.Instance.OpenView<AchievementsView>();
            view.CloseClick();
            Assert.Null(ViewManager.Instance.CurrentView);
            // Closing both clears the current view and deactivates its object.
            Assert.False(view.gameObject.activeSelf);
        }
    }

    [Fact]
    public void AttackViewsCloseOnConfirmOrCancelAndKeepTheReport()
    {
        using (new Game())
        {
            // Confirming closes the view at once, leaving no current view.
            ViewManager.Instance.OpenView<AttackConfirmationView>(new ClientBase { Id = 7 }).ConfirmAttack();
            Assert.Null(ViewManager.Instance.CurrentView);
            var confirmation = ViewManager.Instance.OpenView<AttackConfirmationView>(new ClientBase { Id = 8 });
            Assert.True(confirmation.gameObject.activeSelf);
            confirmation.CancelAttack();
            Assert.False(confirmation.gameObject.activeSelf);

            var report = new SharedAttackReport { Id = 3 };
            var reportView = ViewManager.Instance.OpenView<AttackReportView>(report);
            // Reads the private report field by reflection to show the view keeps the same
            // instance it was opened with.
            Assert.Same(report, typeof(AttackReportView).GetField("report", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(reportView));
        }
    }

    [Fact]
    public void AnimationEventsDriveTheViewTransition()
    {
        using (new Game())
        {
            // The Views object's animation-event component forwards each callback to the
            // ViewManager.
            var events = GameObject.Find("/UI Root/Camera/Views").GetComponent<UiAnimationEvent>();
            // Each in or out callback moves the state one step: TransitioningIn, Shown,
            // TransitioningOut, then None.
            events.TransitionInStartedCallback();
            Assert.Equal(ViewManager.TransitionState.TransitioningIn, ViewManager.Instance.Transition);
            events.TransitionInCompletedCallback();
            Assert.Equal(ViewManager.TransitionState.Shown, ViewManager.Instance.Transition);
            events.TransitionOutStartedCallback();
            Assert.Equal(ViewManager.TransitionState.TransitioningOut, ViewManager.Instance.Transition);
            events.TransitionOutCompletedCallback();
            Assert.Equal(ViewManager.TransitionState.None, ViewManager.Instance.Transition);
        }
    }
}
