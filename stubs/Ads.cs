// Stand-ins for the ad and analytics services of the Android build (AdMob, LeadBolt, Chartboost, Flurry): no
// service is reached from here; each call prints one line of what it was asked.
using System;

public static class AdMob {
	public static void StopAdMob () { Console.WriteLine ("AdMob: StopAdMob"); }
	public static void showInterstitial () { Console.WriteLine ("AdMob: showInterstitial"); }
}

public static class LeadBoltWrapper {
	public static void LoadInterstitial () { Console.WriteLine ("LeadBolt: LoadInterstitial"); }
}

public class FlurryAgent {
	public static readonly FlurryAgent Instance = new FlurryAgent ();
	public void onStartSession () { Console.WriteLine ("Flurry: onStartSession"); }
	public void logEvent (string eventName) { Console.WriteLine ("Flurry: logEvent " + eventName); }
	public void onEndSession () { Console.WriteLine ("Flurry: onEndSession"); }
}

namespace ChartboostSDK {
	public enum CBLocation { Default }

	public static class CBExternal {
		public static void showInterstitial (CBLocation location) { Console.WriteLine ("Chartboost: showInterstitial " + location); }
	}
}
