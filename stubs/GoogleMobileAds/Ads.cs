// Stand-in for the mobile ads SDK (no registry serves it): banners and interstitials that print
// what a player would see, with only what GoogleMobileAdsDemoScript calls.
using System;

namespace GoogleMobileAds.Api {
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

	public class AdSize {
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class BannerView {
		AdPosition position;
		bool loaded;

		public BannerView(string adUnitId, AdSize size, AdPosition position) {
			this.position = position;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			Console.WriteLine("[ad] banner loaded at " + position);
		}

		public void Show() {
			if(loaded)
				Console.WriteLine("[ad] banner shown at " + position);
		}

		public void Destroy() {
			loaded = false;
			Console.WriteLine("[ad] banner removed");
		}
	}

	public class InterstitialAd {
		bool loaded;

		public InterstitialAd(string adUnitId) {
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			Console.WriteLine("[ad] interstitial loaded");
		}

		public bool IsLoaded() {
			return loaded;
		}

		// Once shown it is no longer loaded.
		public void Show() {
			if(loaded)
				Console.WriteLine("[ad] interstitial shown");
			loaded = false;
		}
	}
}
