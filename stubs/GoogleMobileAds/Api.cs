// Stand-in for the rest of the Google Mobile Ads plugin and for the ad service, which is not
// rebuilt: an ad loads at once, with no network, and each ad shown is reported on standard output.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition {
		Bottom
	}

	public class BannerView {
		string adUnitId;
		bool loaded;

		public BannerView (string adUnitId, AdSize adSize, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public void Show () {
			if (loaded) {
				Console.WriteLine ("Banner ad shown: " + adUnitId);
			}
		}
	}

	// An interstitial is shown once; a new one is requested for the next.
	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		public void Show () {
			if (loaded) {
				Console.WriteLine ("Interstitial ad shown: " + adUnitId);
				loaded = false;
			}
		}
	}
}
