/*
 * Google Play receipt fields behind ISharedPurchaseReceipt, adding package name, purchase state
 * and token to the shared product, date and transaction fields.
 */
using System;

namespace Rivality.Shared.Models.Shared
{
  public class SharedGooglePlayReceipt : ISharedPurchaseReceipt
  {
    public string ProductId { get; set; }
    public DateTime PurchaseDate { get; set; }
    public string TransactionId { get; set; }
    public string PackageName { get; set; }
    public GooglePurchaseState PurchaseState { get; set; }
    public string PurchaseToken { get; set; }
  }
}
