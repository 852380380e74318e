/*
 * A civilian reward that implements ISharedReward.
 */
using Rivality.Shared.Models.Util;

namespace Rivality.Shared.Models.Shared
{
    public class SharedCivilianReward : ISharedReward
    {
        public int Count;
        public Span Span { get; set; }
        public RewardType Type { get; set; }

        /// <summary>
        /// Defaults to one civilian, a Span of 1 to 1 and the CivilianReward type; callers override
        /// only what differs.
        /// </summary>
        public SharedCivilianReward()
        {
            Type = RewardType.CivilianReward;
            Span = new Span(1, 1);
            Count = 1;
        }
    }
}
