/*
 * A component that is kept across scene loads, registers itself as the static instance and shows
 * Chartboost's default interstitial.
 */
using UnityEngine;
using ChartboostSDK;

public class ChartboostInterstitial : MonoBehaviour 
{
	public static ChartboostInterstitial instancia;

	void Awake ()
	{
		// Se mantiene en toda la ejecucion
		DontDestroyOnLoad(this.gameObject);
		instancia = this;
	}

	public void ShowInterstitial ()
	{
		Chartboost.showInterstitial("Default");
	}
}
