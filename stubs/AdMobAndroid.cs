// Stand-in of the AdMob Android plugin's AdMobAndroid (interstitials), written from its callers
// in src/: a request makes one interstitial ready; showing it prints and uses it up.
using UnityEngine;

public static class AdMobAndroid
{
	static bool ready;

	public static void requestInterstital(string id)
	{
		Debug.Log("AdMobAndroid.requestInterstital(" + id + ")");
		ready = true;
	}

	public static bool isInterstitalReady()
	{
		return ready;
	}

	public static void displayInterstital()
	{
		Debug.Log("AdMobAndroid.displayInterstital: showing the interstitial");
		ready = false;
	}
}
