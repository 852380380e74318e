/*
 * Two reward kinds: CivilianReward as 0 and CurrencyReward as 1.
 */
namespace Rivality.Shared.Models.Shared
{
    public enum RewardType
    {
        CivilianReward,
        CurrencyReward
    }
}
