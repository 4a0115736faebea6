// Stand-in for the Chartboost SDK: prints the interstitial it would show. No ad network is reached.
using UnityEngine;

namespace ChartboostSDK
{
	public static class Chartboost
	{
		public static void showInterstitial(string location) { Host.Print("[chartboost] interstitial " + location); }
	}
}
