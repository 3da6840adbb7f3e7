// Stand-in for the Chartboost ad SDK: no ads here, each call prints what it would show.
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		HomeScreen,
		GameOver
	}

	public static class CBExternal
	{
		public static void showInterstitial(CBLocation location)
		{
			Debug.Log("[chartboost] interstitial at " + location);
		}

		public static void showMoreApps(CBLocation location)
		{
			Debug.Log("[chartboost] more apps at " + location);
		}
	}
}
