/*
 * An enum with no members; any value comes from default or a cast.
 */
namespace Rivality.Shared.Enums
{
    public enum DiplomacyState
    {
    }
}
