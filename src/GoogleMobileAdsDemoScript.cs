using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Banner and interstitial ads, on the GOD object. ShowBanner and RemoveBanner keep
/// god.BannerShowing in step, so the menu can take a banner down.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour {

	BannerView bannerView;
	InterstitialAd interstitial;

	public void LoadBanner(AdPosition position) {
		if(bannerView != null)
			bannerView.Destroy();
		bannerView = new BannerView("BANNER_AD_UNIT_ID", AdSize.Banner, position);
		bannerView.LoadAd(new AdRequest.Builder().Build());
	}

	public void ShowBanner() {
		bannerView.Show();
		GetComponent<god>().BannerShowing = true;
	}

	public void RemoveBanner() {
		if(bannerView != null)
			bannerView.Destroy();
		bannerView = null;
		GetComponent<god>().BannerShowing = false;
	}

	public void LoadInterstitial() {
		interstitial = new InterstitialAd("INTERSTITIAL_AD_UNIT_ID");
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	// Shows the loaded interstitial once; after that it is no longer loaded.
	public void ShowInterstitial() {
		if(interstitial != null && interstitial.IsLoaded())
			interstitial.Show();
	}
}
