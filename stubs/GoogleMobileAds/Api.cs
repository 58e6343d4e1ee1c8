// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no ad network can be reached
// here, so an interstitial never loads.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build () => new AdRequest ();
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }

	public class InterstitialAd
	{
		public InterstitialAd (string adUnitId) { }

		public void LoadAd (AdRequest request) { }

		public bool IsLoaded () => false;

		public void Show () { }
	}
}
