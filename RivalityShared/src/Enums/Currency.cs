/*
 * Four currencies, Food 0 through Gold 3, used by resources and rewards.
 */
namespace Rivality.Shared.Enums
{
    public enum Currency
    {
        Food,
        Metal,
        Oil,
        Gold
    }
}
