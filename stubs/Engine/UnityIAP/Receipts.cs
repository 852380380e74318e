// Stand-in for the engine's in-app purchase receipts (a billing service): it makes no purchase and
// validates nothing.
using System;
using Rivality.Shared.Models.Shared;

namespace UnityEngine.Purchasing.Security
{
    public interface IPurchaseReceipt
    {
        string productID { get; }
        DateTime purchaseDate { get; }
        string transactionID { get; }
    }

    public class GooglePlayReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
        public string packageName { get; set; }
        public GooglePurchaseState purchaseState { get; set; }
        public string purchaseToken { get; set; }
    }

    public class AppleInAppPurchaseReceipt : IPurchaseReceipt
    {
        public string productID { get; set; }
        public DateTime purchaseDate { get; set; }
        public string transactionID { get; set; }
        public DateTime cancellationDate { get; set; }
        public DateTime originalPurchaseDate { get; set; }
        public string originalTransactionIdentifier { get; set; }
        public int quantity { get; set; }
        public DateTime subscriptionExpirationDate { get; set; }
    }
}
