/*
 * A reward contract pairing an amount span with the reward's type.
 */
using Rivality.Shared.Models.Util;

namespace Rivality.Shared.Models.Shared
{
    public interface ISharedReward
    {
        Span Span { get; set; }
        RewardType Type { get; set; }
    }
}
