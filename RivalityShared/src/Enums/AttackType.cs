/*
 * An enum with no members; its values arise only as default or casts.
 */
namespace Rivality.Shared.Enums
{
    public enum AttackType
    {
    }
}
