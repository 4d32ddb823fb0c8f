/*
 * Survives scene loads. Unless the complete_adfree preference exists, it sets up a top-centre
 * banner and interstitial ads and registers handlers, so a loaded interstitial is shown at once.
 * On Android it first tries to connect Ugs.Client and start billing, and ignores any exception
 * from either. showBanner alternates banners and interstitials by a counter, and only hides the
 * banner once the ad-free key is present.
 */
using UnityEngine;

public class admobController : MonoBehaviour {
	const string INTERSTISIAL_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	const string BANNER_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
	public int timesForIntersticial;
	private bool IsInterstisialsAdReady = false;
	private GoogleMobileAdBanner banner1;
	private int counter = 0;
	
	void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	void Start ()
	{
		if (Application.platform == RuntimePlatform.Android) {
				try {
						Ugs.Client.Connect ();
				} catch {
						
				}
				
				try {
						GameBillingManagerExample.init ();
				} catch {
				} 
		}
				if (PlayerPrefs.HasKey ("complete_adfree") == false) {
						Singletone<AndroidAdMobController>.instance.Init (BANNER_ID);

						Singletone<AndroidAdMobController>.instance.SetInterstisialsUnitID (INTERSTISIAL_ID);

						Singletone<AndroidAdMobController>.instance.SetGender (GoogleGenger.Unknown);

						Singletone<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_loaded", OnInterstisialsLoaded);

						Singletone<AndroidAdMobController>.instance.addEventListener ("on_interstitial_ad_opened", OnInterstisialsOpen);
		
						banner1 = Singletone<AndroidAdMobController>.instance.CreateAdBanner (TextAnchor.UpperCenter, GADBannerSize.BANNER);

				}

	}

	void Update()
	{
		
	}

	public void showBanner()
	{
		if (PlayerPrefs.HasKey ("complete_adfree") == true) {
			
			Debug.Log ("Playerprefs has complete_adfree:" + PlayerPrefs.GetInt ("complete_adfree"));
			hideBanner ();
			return;
		}
		Debug.Log ("Playerprefs hasn't complete_adfree");
		// With timesForIntersticial = 3, calls go banner, banner, interstitial, then repeat. A
		// value of 1 or less gives an interstitial on every call.
		if (counter < timesForIntersticial - 1) {
			banner1.Refresh ();
			banner1.Show ();
			counter++;
		} else {
			counter = 0;
			showInterstitial ();
		}

	}
	
	public void hideBanner()
	{
		if (banner1 != null) {
			banner1.Hide();
		}
	}

	public void showInterstitial()
	{
		// The load event, handled by OnInterstisialsLoaded, is what shows the interstitial.
		Singletone<AndroidAdMobController>.instance.StartInterstitialAd();
		Singletone<AndroidAdMobController>.instance.LoadInterstitialAd ();
	}

	private void OnInterstisialsLoaded()
	{
		IsInterstisialsAdReady = true;
		Singletone<AndroidAdMobController>.instance.ShowInterstitialAd();
	}

	private void OnInterstisialsOpen()
	{
		IsInterstisialsAdReady = false;
	}

}
