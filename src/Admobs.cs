using UnityEngine;
using GoogleMobileAds.Api;

public class Admobs : MonoBehaviour 
{
	private BannerView bannerView;
	public static Admobs instancia;

	bool bBannerView = false;

	void OnEnable ()
	{
	}
	
	void Start()
	{
        if (Game_Version.iIsPro == 1)
        {
            Destroy(this.gameObject);
        }
        else
        {
            // Don't Destroy on Load
            DontDestroyOnLoad(this.gameObject);

            instancia = this;
            bBannerView = false;

            #if UNITY_ANDROID
	        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
            #else
	            string adUnitId = "unexpected_platform";
            #endif
        

            // Create a 320x50 banner at the top of the screen.
            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();

            // Load the banner with the request.
            bannerView.LoadAd(request);
		
	        // Ocultamos el banner
	        bannerView.Hide();
        }
	}
    

    public void ShowBanner()
    {
        bBannerView = true;
		bannerView.Show();
    }

    public void HideBanner()
    {
        if (bBannerView == true)
        {
            bBannerView = false;
            bannerView.Hide();
        }
    }
}
