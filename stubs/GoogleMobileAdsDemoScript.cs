// Stand-in for the ad service's script (not rebuilt): no ad is fetched; the banner only keeps whether it is visible.
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour {
	public static GoogleMobileAdsDemoScript Static;
	public bool EnableAD;
	public bool isBannerLoaded;
	public bool bannerShown;
	public BannerView bannerView = new BannerView ();

	void Awake (){
		Static = this;
		EnableAD = appSettings.AdAppEnabled;
		// The banner is requested only while ads are on.
		isBannerLoaded = EnableAD;
	}
}

public class BannerView {
	public bool visible;

	public void Show (){ visible = true; }
	public void Hide (){ visible = false; }
}
