namespace GoogleMobileAds.Common
{
    using System;
    using GoogleMobileAds.Api;

    /// <summary>
    /// Results arrive through events: one for a loaded custom template ad, one for a failure.
    /// </summary>
    public interface IAdLoaderClient
    {
        // native ad events
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Allows the caller to request an ad.
        void LoadAd(AdRequest request);
    }
}
