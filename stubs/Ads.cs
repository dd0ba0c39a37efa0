// Stand-ins for the ad services, not the services themselves: each request is logged and
// nothing is shown.
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show() => Debug.Log("Unity Ads: show");
	}
}

// The AdMob receiver that the scripts reach through the object named "Admob".
public class Admob : MonoBehaviour
{
	void ShowInterstitial() => Debug.Log("AdMob: interstitial");
	void heyz() => Debug.Log("AdMob: heyz");
}
