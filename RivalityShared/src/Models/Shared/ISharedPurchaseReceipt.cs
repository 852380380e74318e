/*
 * A receipt contract of product id, purchase time and transaction id, all settable.
 */
using System;

namespace Rivality.Shared.Models.Shared
{
    public interface ISharedPurchaseReceipt
    {
        string ProductId { get; set; }
        DateTime PurchaseDate { get; set; }
        string TransactionId { get; set; }
    }
}
