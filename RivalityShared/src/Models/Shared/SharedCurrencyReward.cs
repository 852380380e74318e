/*
 * A currency reward that implements ISharedReward.
 */
using Rivality.Shared.Models.Util;

namespace Rivality.Shared.Models.Shared
{
    public class SharedCurrencyReward : ISharedReward
    {
        public SharedResource Resource;
        public Span Span { get; set; }
        public RewardType Type { get; set; }

        /// <summary>
        /// Only Type is set here; Resource and Span stay null until a caller assigns them.
        /// </summary>
        public SharedCurrencyReward()
        {
            Type = RewardType.CurrencyReward;
        }
    }
}
