// Stand-in for the ad service (see README): showing an interstitial prints "[ad] LOCATION".
using UnityEngine;

public static class AdService {
	public static void ShowInterstitial (string location) {
		Debug.Log ("[ad] " + location);
	}
}
