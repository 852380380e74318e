using System.Collections.Generic;
using System.Linq;
using Rivality.Shared.Models.Shared;

namespace Assets.MarkUX.ViewModels.Models
{
    /// <summary>
    /// An achievement with the status of its current level: the lowest level not yet claimed, or
    /// the last one when all are.
    /// </summary>
    public class AchievementPresentation
    {
        public SharedAchievement Achievement;
        public SharedAchievementTaskStatus Status;

        public AchievementPresentation(SharedAchievement achievement)
        {
            Achievement = achievement;
            Update(new List<SharedAchievementTaskStatus>());
        }

        /// <summary>
        /// Only a completed level whose reward is not claimed can be collected.
        /// </summary>
        public bool IsRewardButtonDisabled
        {
            get { return !Status.IsCompleted || Status.IsRewardClaimed; }
        }

        public void Update(List<SharedAchievementTaskStatus> statuses)
        {
            var ordered = statuses.OrderBy(s => s.Level).ToList();
            Status = ordered.FirstOrDefault(s => !s.IsRewardClaimed) ?? ordered.LastOrDefault()
                ?? new SharedAchievementTaskStatus { AchievementId = Achievement.Id, Level = 1 };
        }
    }
}
