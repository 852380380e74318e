/*
 * One exploration task belonging to a base, with its type, grade, long timing values, collected
 * flag and rewards. Rewards starts as an empty list, not null.
 */
using System.Collections.Generic;
using Rivality.Shared.Enums;

namespace Rivality.Shared.Models.Shared
{
    public class SharedExplorationTask
    {
        public int Id;
        public int Title;
        public int Description;
        public int BaseId;
        public int Duration;
        public ExplorationType Type;
        public ExplorationGrade Grade;
        public long StartTime;
        public long AvailableFrom;
        public long Created;
        public bool IsCollected;
        public List<ISharedReward> Rewards = new List<ISharedReward>();
    }
}
