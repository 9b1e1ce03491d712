using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Loads a rewarded video when the scene starts and shows it when PlayerControll asks, on the load
/// after a failed round.
/// </summary>
public class rewarded : MonoBehaviour {

	// The plugin's published test ad unit for rewarded video; the game's own id is not known.
	private string adUnitId = "ca-app-pub-3940256099942544/5224354917";

	void Start () {
		AdRequest request = new AdRequest.Builder ().Build ();
		RewardBasedVideoAd.Instance.LoadAd (request, adUnitId);
	}

	// PlayerControll.Start may run before or after this Start on a load, so the shared instance is
	// asked here and the video loaded on an earlier load is shown.
	public void showVideo () {
		if (RewardBasedVideoAd.Instance.IsLoaded ()) {
			RewardBasedVideoAd.Instance.Show ();
		}
	}
}
