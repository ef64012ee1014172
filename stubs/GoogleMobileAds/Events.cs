// Stand-in for the Google Mobile Ads types that src/GoogleMobileAds/Common/IAdLoaderClient.cs
// names; the ad network can't be reached here and nothing loads an ad.
namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class CustomNativeEventArgs { }

	public class AdFailedToLoadEventArgs { }
}
