namespace GoogleMobileAds.Common
{
    using GoogleMobileAds;
    using GoogleMobileAds.Api;


    // Defines the interface for the IInAppPurchaseListener. This interface is implemented by the
    // IGoogleMobileAdsInAppPurchaseListenerClient.
    interface IInAppPurchaseListener {
        // Called by the Google Mobile Ads Unity Plugin when a purchase is finished.
        void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
        
        // Called by the Google Mobile Ads Unity Plugin when a user wants to purchase.
        bool FireIsValidPurchase(string sku);
    }

}
