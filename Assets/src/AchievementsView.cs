/*
 * Builds achievement presentations from the shared global achievement list, skipping disabled
 * entries, then fills them with task statuses that AchievementsManager returns through a callback.
 * Each update re-sorts the list, keeps ten entries and notifies the view. A reward click maps the
 * button's digits to an achievement id, asks for the reward and rebuilds the list from fresh
 * statuses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Assets.Script.Game.Entities;
using UnityEngine;
using Assets.Script.Utility;
using Assets.Script.Game.Managers;
using UnityEngine.UI;
using Rivality.Shared;
using System.Linq.Expressions;
using Rivality.Shared.Models.Shared;
using Assets.MarkUX.ViewModels.Models;

public class AchievementsView : CustomView
{
	private bool _isInitialized;

    public List<AchievementPresentation> Achievements = new List<AchievementPresentation>();

    public AchievementsView() { }

	public override void Setup()
	{
		if (!this._isInitialized)
		{
            this._isInitialized = true;
		}
	
        // The list must exist before statuses arrive, because UpdateAchievements only updates
        // entries already in it.
        CreateAchievements();

        AchievementsManager.Instance.GetAchievementTaskStatuses(statuses => {
            UpdateAchievements(statuses);
        });
	}

    private void CreateAchievements()
    {
        Achievements = new List<AchievementPresentation>();
        var achievementsList = Rivality.Shared.Globals.Achievements.AchievementsList;
        for (int i = 0; i < achievementsList.Count; i++) {

            var ach = achievementsList.ElementAt(i);
            if (ach.Value.IsDisabled) continue;
            Achievements.Add(new AchievementPresentation(ach.Value));
        }
    }

    public void UpdateAchievements(List<SharedAchievementTaskStatus> achievementStatuses)
    {
        for (int i = 0; i < Achievements.Count; i++)
        {
            var achievement = Achievements[i];

            // Gathers the statuses whose AchievementId matches this entry; an achievement with no
            // matches is updated with an empty list.
            var achievementTaskStatuses = new List<SharedAchievementTaskStatus>();
            for (int j = 0; j < achievementStatuses.Count; j++) {
                var status = achievementStatuses[j];
                if (status.AchievementId == achievement.Achievement.Id) {
                    achievementTaskStatuses.Add(status);
                }
            }

            Achievements[i].Update(achievementTaskStatuses);
        }

        // Entries with an enabled reward button come first, since false sorts before true. Level-1
        // entries then order by SortIndex and others by completion percentage, with ties broken by
        // percentage and then id. Only the first ten are kept.
        Achievements = Achievements
            .OrderBy(p => p.IsRewardButtonDisabled)
            .ThenBy(p => p.Status.Level == 1 ? p.Achievement.SortIndex : p.Status.CompletionPercentage)
            .ThenBy(p => p.Status.CompletionPercentage)
            .ThenBy(p => p.Achievement.Id)
            .Take(10)
            .ToList();

        SetChanged(() => Achievements);
	}

    public void ButtonClick(MarkUX.Views.CustomButton source)
    {
        // A click that ends a drag longer than 15 units is treated as scrolling and ignored.
        if (InputManager.Instance.IsDragging && InputManager.Instance.DragDistance > 15f)
        {
            return;
        }

        if (source.Disabled) return;
        if (AchievementsManager.Instance.IsCollecting) return;

        // This flag blocks further collect clicks; nothing in this class resets it.
        AchievementsManager.Instance.IsCollecting = true;
        var clickedAchievement = GetClickedAchievement(source);
        AchievementsManager.Instance.CollectReward(clickedAchievement.Achievement.Id, clickedAchievement.Status.Level);

        AchievementsManager.Instance.GetAchievementTaskStatuses(statuses =>
        {
            // The list is rebuilt first because the previous sort dropped every entry past the
            // tenth.
            CreateAchievements();
            UpdateAchievements(statuses);
        });

        UpdateViews();
    }

    public void CloseClick()
    {
        ViewManager.Instance.CloseView();
    }
	
    private AchievementPresentation GetClickedAchievement(MarkUX.Views.CustomButton clickedButton) {
            
        // Keeps only the digit characters of the button Id, so "Reward12" yields "12", which is
        // parsed as the achievement id; Find returns null when no entry matches.
        var buttonId = new String(clickedButton.Id.ToCharArray()
            .Where(c => Char.IsDigit(c))
            .ToArray());

        return Achievements.Find(x => x.Achievement.Id == int.Parse(buttonId));
	}
}
