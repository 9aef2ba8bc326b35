namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Passed to OnInAppPurchaseFinished and FireOnInAppPurchaseFinished.
    /// </summary>
    public interface IInAppPurchaseResult {
        // Call FinishPurchase after processing/granting the product to the user. This will
        // consume the purchase internally.
        void FinishPurchase();

        // The product ID for this purchase.
        string ProductId { get; }
    }

}
