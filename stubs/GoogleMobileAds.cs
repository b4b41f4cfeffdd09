// Stand-in for the Google Mobile Ads SDK's types that src/GoogleMobileAds/Common/ClientInterfaces.cs
// names: empty, nothing in the game calls them.
using System;

namespace GoogleMobileAds.Api {
	public class AdSize { }
	public class AdRequest { }
	public class AdFailedToLoadEventArgs : EventArgs { }
	public class CustomNativeEventArgs : EventArgs { }
}
