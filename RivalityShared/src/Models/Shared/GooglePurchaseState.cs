/*
 * Purchased is 0, so an unset value reads as Purchased.
 */
namespace Rivality.Shared.Models.Shared
{
    public enum GooglePurchaseState
    {
        Purchased,
        Cancelled
    }
}
