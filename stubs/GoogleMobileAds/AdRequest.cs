// Stand-in for the Google Mobile Ads plugin: an ad request and the event arguments that the game's
// copy of the plugin's interfaces names. There is no ad network on these machines.
using System;

namespace GoogleMobileAds.Api {

	public class AdRequest {

		public class Builder {

			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdFailedToLoadEventArgs : EventArgs {
	}

	public class CustomNativeEventArgs : EventArgs {
	}
}
