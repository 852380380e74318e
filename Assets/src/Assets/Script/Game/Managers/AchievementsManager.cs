/*
 * Lazily created singleton that fetches achievement level statuses and posts reward collections.
 * Both calls go through NetworkHandler's queue, so they run after any earlier request, and their
 * callbacks fire only on a successful answer. IsCollecting is raised as a collect is queued and
 * lowered in its answer callback.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using WelveRix.Network;

namespace Assets.Script.Game.Managers
{
    public class AchievementsManager
    {
        private static AchievementsManager _instance;

        public static AchievementsManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AchievementsManager();
                }

                return _instance;
            }
        }

        /// <summary>
        /// True from a collect until the server answers it.
        /// </summary>
        public bool IsCollecting;

        public void GetAchievementTaskStatuses(Action<List<SharedAchievementTaskStatus>> callback)
        {
            // The answer token is turned into the status list before the callback sees it, the
            // shape AchievementPresentation.Update takes.
            NetworkHandler.Instance.Send(RequestMethod.Get, "/achievements/statuses", null,
                data => callback(data.ToObject<List<SharedAchievementTaskStatus>>()));
        }

        public void CollectReward(int achievementId, int level)
        {
            IsCollecting = true;
            // The body names the achievement and the level whose reward is claimed.
            var data = new JObject { { "AchievementId", achievementId }, { "Level", level } };
            NetworkHandler.Instance.Send(RequestMethod.Post, "/achievements/collect", data, answer => IsCollecting = false);
        }
    }
}
