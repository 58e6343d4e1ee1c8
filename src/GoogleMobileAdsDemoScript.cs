using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour {

	public string interstitialAdUnitId;
	InterstitialAd interstitial;

	// Use this for initialization
	void Start () {
		RequestInterstitial ();
	}

	void RequestInterstitial () {
		interstitial = new InterstitialAd (interstitialAdUnitId);
		interstitial.LoadAd (new AdRequest.Builder ().Build ());
	}

	public void ShowInterstitial () {
		if (interstitial.IsLoaded ()) {
			interstitial.Show ();
			// A shown interstitial is used up, so the next one is requested.
			RequestInterstitial ();
		} else {
			print ("Interstitial is not ready yet");
		}
	}
}
