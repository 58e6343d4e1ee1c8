// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network can be reached here, so an ad
// is never ready.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady () => false;

		public static void Show () => MonoBehaviour.print ("Unity Ads: no ad network here, no ad shown");
	}
}
