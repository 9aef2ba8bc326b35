namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Its methods match IInAppPurchaseListener's FireIsValidPurchase and
    /// FireOnInAppPurchaseFinished signatures.
    /// </summary>
    public interface IInAppPurchaseHandler {
        // Called when a purchase is finished.
        void OnInAppPurchaseFinished(IInAppPurchaseResult result);

        // Returns whether the purchase of the given product is allowed.
        bool IsValidPurchase(string sku);

        // The public key used to verify purchases on Android.
        string AndroidPublicKey { get; }
    }

}
