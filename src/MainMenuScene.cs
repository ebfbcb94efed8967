/*
 * Main menu. On start it loads the ad networks, restores the time scale, and may open a rating
 * dialog based on a counter that the level scenes raise. Each frame it raycasts from this object's
 * camera on a press and dispatches to play, feedback, more apps, or the dialog's yes and no
 * buttons. While the dialog is open, isDisable blocks the play, feedback and more-apps buttons
 * until yes or no closes it. On Android the Escape key only shows an interstitial.
 */
using UnityEngine;

public class MainMenuScene : MonoBehaviour {
		public GameObject backGroundImage;
		public GameObject PlayButton;
		public GameObject FeedBack;
		public GameObject MoreApps;
		RaycastHit hit;
		public AudioClip Click;
		AndroidJavaClass exitClass;
		AndroidJavaObject exitClassObject; 
		public GameObject rateUsDialoge;
		public GameObject yes;
		public GameObject No;
		bool isDisable=false;

    

		// Use this for initialization

		void Start () {
				Time.timeScale = 1;
				AdNetworkID_Android.LoadAdNetworks ();
				AdNetworkID_Android.loadMainMenu ();
		
				isDisable = false;
				ShowDailoge ();
				

		}
		void ShowDailoge()
		{
				// Shows the dialog only when the counter reads 2, then resets it to 0, so two more
				// returns from levels are needed before it shows again. The value 3, set by yes,
				// keeps it hidden.
				if (PlayerPrefs.GetInt ("rateus") > 1 && PlayerPrefs.GetInt ("rateus") < 3) {
						rateUsDialoge.SetActive (true);
						PlayerPrefs.SetInt ("rateus",0);	
						isDisable = true;
				} 
				else if (PlayerPrefs.GetInt ("rateus") == 2) {
				
						PlayerPrefs.SetInt ("rateus",0);	
				}
		}

    void OnApplicationQuit()
    {
        FlurryAgent.Instance.logEvent("End Of Session");
        FlurryAgent.Instance.onEndSession();
    }
    void LikeUS()
    {
        Application.OpenURL("market://details?id=" + AdNetworkID_Android.PACKAGE_NAME);
    }
		
		// Update is called once per frame
		void Update () {
				if(Input.GetKeyDown(KeyCode.Escape))
				{
						if (Application.platform == RuntimePlatform.Android) {
								AdMob.showInterstitial();
						}
				}
				Ray rayTouch =  camera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(rayTouch,out hit) && Input.GetMouseButtonDown(0))
				{
						if(hit.collider.gameObject==PlayButton && !isDisable)
						{
								audio.PlayOneShot (Click);
								Application.LoadLevel(1);
						}
						if(hit.collider.gameObject==FeedBack && !isDisable)
						{
								audio.PlayOneShot (Click);
								AndroidJavaObject emailComposer;
								// Passes the subject, package name, version string and address to
								// an Android Java class that composes the feedback email, so this
								// path only works on Android.
								AndroidJavaClass jc = new AndroidJavaClass("com.oas.emailcompose.EmailActivity");
								emailComposer=jc.CallStatic<AndroidJavaObject>("instance");
								emailComposer.Call("sendEmail",AdNetworkID_Android.EMAIL_SUBJECT,AdNetworkID_Android.PACKAGE_NAME,AdNetworkID_Android.EMAIL_VERSION,AdNetworkID_Android.EMAIL_ID);
					
						}
						if(hit.collider.gameObject==MoreApps && !isDisable)
						{
								audio.PlayOneShot (Click);
								Application.OpenURL(AdNetworkID_Android.MORE_APPS_URL);
						}
						if(hit.collider.gameObject==yes)
						{
								rateUsDialoge.SetActive (false);					
								audio.PlayOneShot (Click);
								LikeUS ();
								PlayerPrefs.SetInt ("rateus",3);	
								isDisable = false;
						}
						if(hit.collider.gameObject==No)
						{
								rateUsDialoge.SetActive (false);					
								audio.PlayOneShot (Click);
								isDisable = false;
						}
						
				}
		}
}
