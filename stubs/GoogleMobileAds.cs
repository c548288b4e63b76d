// Stand-in types for the Google Mobile Ads plugin, which no registry here serves: only the three
// types the game's ad loader interface names.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
