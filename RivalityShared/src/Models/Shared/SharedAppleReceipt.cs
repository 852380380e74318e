/*
 * Holds the fields of one purchase receipt behind ISharedPurchaseReceipt. Every date is a
 * non-nullable DateTime, so an unset cancellation or expiration date stays DateTime.MinValue.
 */
using System;

namespace Rivality.Shared.Models.Shared
{
    public class SharedAppleReceipt : ISharedPurchaseReceipt
    {
        public string ProductId { get; set; }
        public DateTime PurchaseDate { get; set; }
        public string TransactionId { get; set; }
        public DateTime CancellationDate { get; set; }
        public DateTime OriginalPurchaseDate { get; set; }
        public string OriginalTransactionIdentifier { get; set; }
        public int Quantity { get; set; }
        public DateTime SubscriptionExpirationDate { get; set; }
    }
}
