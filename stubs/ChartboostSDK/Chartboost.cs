// Stand-in for the Chartboost SDK's ad calls (ChartboostSDK): no ad network can be reached here, so
// no interstitial is shown.
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation ();
	}

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location) => MonoBehaviour.print ("Chartboost: no ad network here, no interstitial shown");
	}
}
