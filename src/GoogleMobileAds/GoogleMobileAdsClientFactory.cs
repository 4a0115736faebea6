using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds
{
	/// <summary>
	/// Google Mobile Ads client factory.
	/// </summary>
	class GoogleMobileAdsClientFactory
	{
		#region IGoogleMobileAdsClient factory method

		/// <summary>
		/// Gets the Google mobile ads banner client.
		/// </summary>
		/// <returns>The google mobile ads banner client.</returns>
		/// <param name="listener">Listener.</param>
		internal static IGoogleMobileAdsBannerClient GetGoogleMobileAdsBannerClient(IAdListener listener)
		{
			// Always builds the Android client, whatever the build target, so every banner created
			// through this factory uses the Android implementation.
			return new GoogleMobileAds.Android.AndroidBannerClient(listener);
		}

		/// <summary>
		/// Gets the google mobile ads interstitial client.
		/// </summary>
		/// <returns>The google mobile ads interstitial client.</returns>
		/// <param name="listener">Listener.</param>
		internal static IGoogleMobileAdsInterstitialClient GetGoogleMobileAdsInterstitialClient(IAdListener listener)
		{
			// Interstitials work the same way: the Android client is returned on every platform.
			return new GoogleMobileAds.Android.AndroidInterstitialClient(listener);
		}
		#endregion
	}
}
