// Stand-in for the Google Mobile Ads plugin: the rewarded video. There is no ad network on these
// machines, so a video loads at once and showing it prints one line.
using System;

namespace GoogleMobileAds.Api {

	public class RewardBasedVideoAd {

		bool loaded;

		public static RewardBasedVideoAd Instance { get; } = new RewardBasedVideoAd ();

		/// <summary>
		/// How many videos have been shown.
		/// </summary>
		public int ShowCount { get; private set; }

		public void LoadAd (AdRequest request, string adUnitId) {
			loaded = true;
		}

		public bool IsLoaded () {
			return loaded;
		}

		/// <summary>
		/// A shown video must be loaded again before it can be shown again.
		/// </summary>
		public void Show () {
			if (loaded) {
				loaded = false;
				ShowCount++;
				Console.WriteLine ("rewarded video shown");
			}
		}
	}
}
