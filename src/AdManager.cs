using GoogleMobileAds.Api;

/// <summary>
/// One instance for the whole run, with no scene object. The banner is requested once and shown
/// again on each call; an interstitial is requested ahead so that it is ready when it is asked for.
/// </summary>
public class AdManager {

	public static readonly AdManager Instance = new AdManager ();

	// The plugin's test ad units.
	private const string bannerId = "ca-app-pub-3940256099942544/6300978111";
	private const string interstitialId = "ca-app-pub-3940256099942544/1033173712";

	private BannerView banner;
	private InterstitialAd interstitial;

	AdManager () {
		requestInterstitial ();
	}

	public void ShowBanner () {
		if (banner == null) {
			banner = new BannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
			banner.LoadAd (new AdRequest.Builder ().Build ());
		}
		banner.Show ();
	}

	public void showInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			requestInterstitial ();
		}
	}

	void requestInterstitial () {
		interstitial = new InterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}
}
