// Stand-in of the Appodeal ads plugin's Appodeal class, written from its callers in src/: each
// call is printed with its arguments.
using UnityEngine;

namespace AppodealAds.Unity.Api
{
	public static class Appodeal
	{
		public static void disableNetwork(string network)
		{
			Debug.Log("Appodeal.disableNetwork(" + network + ")");
		}

		public static void initialize(string appKey, int adTypes)
		{
			Debug.Log("Appodeal.initialize(" + appKey + ", " + adTypes + ")");
		}

		public static void cache(int adTypes)
		{
			Debug.Log("Appodeal.cache(" + adTypes + ")");
		}

		public static void show(int adTypes)
		{
			Debug.Log("Appodeal.show(" + adTypes + ")");
		}
	}
}
