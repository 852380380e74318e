/*
 * Holds a fixed table of three achievements, built once when the class is first used. Each key
 * equals its entry's Id and SortIndex. Each achievement has levelled tasks whose requirement is a
 * text rule such as "TrainUnits>=50", and each task carries exactly one reward. Two private
 * helpers keep the table short: Task wraps its reward in a one-item list, and Currency builds a
 * reward whose span runs from the amount to that same amount.
 */
using System.Collections.Generic;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using Rivality.Shared.Models.Util;

namespace Rivality.Shared.Globals
{
    public static class Achievements
    {
        /// <summary>
        /// Keyed by achievement id; each task is one level.
        /// </summary>
        public static readonly Dictionary<int, SharedAchievement> AchievementsList = new Dictionary<int, SharedAchievement>
        {
            {
                1, new SharedAchievement
                {
                    Id = 1, SortIndex = 1, TitleTextId = 3001,
                    Tasks = new List<SharedAchievementTask>
                    {
                        Task(1, 3101, "TrainUnits>=10", Currency(Enums.Currency.Food, 200)),
                        Task(2, 3101, "TrainUnits>=50", Currency(Enums.Currency.Food, 1000)),
                        Task(3, 3101, "TrainUnits>=200", new SharedCivilianReward())
                    }
                }
            },
            {
                2, new SharedAchievement
                {
                    Id = 2, SortIndex = 2, TitleTextId = 3002,
                    Tasks = new List<SharedAchievementTask>
                    {
                        Task(1, 3102, "Explorations>=5", new SharedCivilianReward()),
                        Task(2, 3102, "Explorations>=25", Currency(Enums.Currency.Gold, 20))
                    }
                }
            },
            {
                3, new SharedAchievement
                {
                    Id = 3, SortIndex = 3, TitleTextId = 3003,
                    Tasks = new List<SharedAchievementTask>
                    {
                        Task(1, 3103, "MansionLevel>=3", Currency(Enums.Currency.Metal, 500)),
                        Task(2, 3103, "MansionLevel>=6", Currency(Enums.Currency.Oil, 300))
                    }
                }
            }
        };

        /// <summary>
        /// Within one achievement, every task here reuses the same description text id. Only the
        /// level, threshold and reward differ: achievement 1's levels 1, 2 and 3 use thresholds 10,
        /// 50 and 200.
        /// </summary>
        private static SharedAchievementTask Task(int level, int descriptionTextId, string requirement, ISharedReward reward)
        {
            return new SharedAchievementTask
            {
                Level = level,
                DescriptionTextId = descriptionTextId,
                Requirement = requirement,
                Rewards = new List<ISharedReward> { reward }
            };
        }

        /// <summary>
        /// Both ends of the span get the amount: Food 200 gives a resource of 200 and a span from
        /// 200 to 200.
        /// </summary>
        private static SharedCurrencyReward Currency(Currency currency, int amount)
        {
            return new SharedCurrencyReward
            {
                Resource = new SharedResource { Currency = currency, Amount = amount },
                Span = new Span(amount, amount)
            };
        }
    }
}
