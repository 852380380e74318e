/*
 * An extension method that maps a Unity IAP receipt onto the shared receipt models, copying fields
 * one by one. Google Play receipts become SharedGooglePlayReceipt and Apple in-app receipts become
 * SharedAppleReceipt. A null input, or a receipt of any other type, yields null rather than an
 * exception.
 */
using Rivality.Shared.Models.Shared;
using UnityEngine.Purchasing.Security;

namespace Assets.Script.Utility
{
    public static class SharedPurchaseRecieptConverter
    {
        public static ISharedPurchaseReceipt ConvertToShared(this IPurchaseReceipt entity) {
            if (entity == null)
                return null;

            // The `as` casts test each receipt type in turn, and a Google Play receipt returns
            // before the Apple check is reached.
            var entityGooglePlay = entity as GooglePlayReceipt;

            if (entityGooglePlay != null) {
                return new SharedGooglePlayReceipt {
                    ProductId = entityGooglePlay.productID,
                    PurchaseDate = entityGooglePlay.purchaseDate,
                    TransactionId = entityGooglePlay.transactionID,
                    PackageName = entityGooglePlay.packageName,
                    PurchaseState = entityGooglePlay.purchaseState,
                    PurchaseToken = entityGooglePlay.purchaseToken
                };
            }

            var entityAppStore = entity as AppleInAppPurchaseReceipt;

            if (entityAppStore == null)
                return null;

            // The Apple mapping also sets quantity, cancellation, original purchase and
            // subscription expiry fields, which the Google Play mapping above does not set.
            return new SharedAppleReceipt {
                ProductId = entityAppStore.productID,
                PurchaseDate = entityAppStore.purchaseDate,
                TransactionId = entityAppStore.transactionID,
                CancellationDate = entityAppStore.cancellationDate,
                OriginalPurchaseDate = entityAppStore.originalPurchaseDate,
                OriginalTransactionIdentifier = entityAppStore.originalTransactionIdentifier,
                Quantity = entityAppStore.quantity,
                SubscriptionExpirationDate = entityAppStore.subscriptionExpirationDate
            };

        }
    }
}
