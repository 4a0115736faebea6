// Stand-in for the Google Mobile Ads Android clients: they keep the ad's state, print each call and call the
// listener back when an ad has loaded. No ad network is reached.
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android
{
	internal class AndroidBannerClient : IGoogleMobileAdsBannerClient
	{
		IAdListener listener;
		public bool Created, Loaded, Shown;

		public AndroidBannerClient(IAdListener listener) { this.listener = listener; }

		public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			Created = true;
			Host.Print("[ads] banner created " + adUnitId + " " + adSize.Width + "x" + adSize.Height + " " + position);
		}

		public void LoadAd(AdRequest request)
		{
			// The listener is called back at once, inside LoadAd, and loading never fails; the
			// real SDK reports its result later and can report a failure.
			Loaded = true;
			Host.Print("[ads] banner load");
			listener.FireAdLoaded();
		}

		public void ShowBannerView() { Shown = true; Host.Print("[ads] banner show"); }
		public void HideBannerView() { Shown = false; Host.Print("[ads] banner hide"); }
		public void DestroyBannerView() { Created = false; Shown = false; Host.Print("[ads] banner destroy"); }
	}

	internal class AndroidInterstitialClient : IGoogleMobileAdsInterstitialClient
	{
		IAdListener listener;
		bool loaded;

		public AndroidInterstitialClient(IAdListener listener) { this.listener = listener; }

		public void CreateInterstitialAd(string adUnitId) { Host.Print("[ads] interstitial created " + adUnitId); }
		public void LoadAd(AdRequest request) { loaded = true; Host.Print("[ads] interstitial load"); listener.FireAdLoaded(); }
		public bool IsLoaded() { return loaded; }
		public void ShowInterstitial() { Host.Print("[ads] interstitial show"); loaded = false; }
		public void DestroyInterstitial() { Host.Print("[ads] interstitial destroy"); }
	}
}
