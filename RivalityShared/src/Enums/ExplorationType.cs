/*
 * Six exploration kinds, numbered 0 to 5 in the order written.
 */
namespace Rivality.Shared.Enums
{
    public enum ExplorationType
    {
        KillZombies,
        RecruitCivilian,
        RescueCivilian,
        ScavengeTown,
        RobEnemy,
        TreasureHunt
    }
}
