using UnityEngine;

/// <summary>
/// The Android build's details that the main menu reads, and the ad and analytics calls it makes on start.
/// The values are placeholders.
/// </summary>
public class AdNetworkID_Android {
		public const string EMAIL_SUBJECT = "Feedback";
		public const string PACKAGE_NAME = "com.example.snowplough";
		public const string EMAIL_VERSION = "1.0";
		public const string EMAIL_ID = "feedback@example.com";
		public const string MORE_APPS_URL = "market://search?q=pub:Example";

		// Starts the analytics session that the scenes' OnApplicationQuit ends.
		public static void LoadAdNetworks()
		{
				if (Application.platform == RuntimePlatform.Android) {
						FlurryAgent.Instance.onStartSession ();
				}
		}

		// ad_flag 2 comes from GameController's RateUS on the way back from a level: the interstitial shows once.
		public static void loadMainMenu()
		{
				if (Application.platform == RuntimePlatform.Android && PlayerPrefs.GetInt ("ad_flag") == 2) {
						AdMob.showInterstitial ();
						PlayerPrefs.SetInt ("ad_flag", 0);
				}
		}
}
