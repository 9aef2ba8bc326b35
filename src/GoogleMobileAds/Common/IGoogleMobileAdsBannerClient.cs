namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;


    // Defines the IGoogleMobileAdsBannerClient interface. This interface defines all the native
    // methods that are called by our C# class to the associated native class, e.g. the
    // Android (using Java) or iOS (using Objective-C) Google Mobile Ads Unity plugin.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a banner view.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads an advertisement.
        void LoadAd(AdRequest request);

        // Displays the banner view on the screen.
        void ShowBannerView();

        // Hides the banner view from the screen.
        void HideBannerView();

        // This destroys the banner view.
        void DestroyBannerView();
    }

}
