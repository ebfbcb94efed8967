/*
 * Runs a level scene. It starts a countdown whose length depends on the scene index. It turns taps
 * on sprite buttons into pause, resume, restart, next-level and menu actions, and it shows the end
 * dialog when GameOverMessage is called with a result code. Each frame Update casts a ray from
 * Hcamera through the pointer and compares the hit object with each button field in turn. Pausing
 * sets Time.timeScale to 0 and isPaused; resuming undoes both. Each end result starts a coroutine
 * that waits two seconds and then fills the score texts from PlayerPrefs.
 */
using UnityEngine;
using System.Collections;

public class GameController : MonoBehaviour {
	/// <summary>
	/// These flags are static so other scripts can read them without a reference. Static values
	/// outlive a scene load, which is why Start clears both.
	/// </summary>
	public static bool isPaused;
	public static bool isGameover;
	private RaycastHit hit;
	public Camera Hcamera;
	public GameObject Pausebutton;
	public GameObject PauseDialoge;
	public GameObject Gamedialoge;
	public GameObject ResumeButton;
	public GameObject MainMenu;
	public GameObject Restart;
	public GameObject Nextbutton;
	public GameObject RestartGameDailog;
	public GameObject Mainmenudialog; 
	public Sprite ThiefEscaped;
	public Sprite civilianKilled;
	public TextMesh MoneyScore;
	public TextMesh TimeScore;
	public AudioClip TouchSound;
	public AudioClip Fail;
	public AudioClip Win;
	Timer timer;
	/// <summary>
	/// Seconds per level, indexed by the scene number minus 2. Start fills it with 20 entries, so
	/// scenes 2 to 21 each have a time.
	/// </summary>
	public static int[] timePerLevel;
	bool showads;
	GameObject Siren;
	/// <summary>
	/// Tracks the siren toggle. While false, the next tap on Siren disables the second AudioSource;
	/// while true, the next tap enables it again.
	/// </summary>
	bool sirenPlayed=false;
	public AudioSource[] sirensource;
	AudioListener listener;
	SpriteRenderer Sp;





	// Use this for initialization
	void Start () {
		showads = false;
		// The time scale is global and persists between scenes, and pausing leaves it at 0, so
		// each level restores it on start.
		Time.timeScale = 1;
		isPaused = false;
		isGameover = false;
		// Must be filled before CreateTimer below, which indexes it.
		timePerLevel = new int[]{100,100,100,100,120,100,100,100,150,100,100,100,100,100,100,100,100,100,100,100};
		CreateTimer ();
		Siren=GameObject.Find("Siren");
		// Replaces any inspector value with this object's own AudioSources. The siren toggle uses
		// index 1, so the object needs at least two.
		sirensource = GetComponents<AudioSource> ();
		MoveTheLevelNumber ();
		// Pausing and each end dialog disable this listener, which stops the scene's audio being
		// heard; resuming enables it again.
		listener = GameObject.Find ("Main Camera").GetComponent <AudioListener>();
				if (Application.platform == RuntimePlatform.Android) {
						AdMob.StopAdMob ();
				}
	}
		
		void OnApplicationQuit(){
				FlurryAgent.Instance.logEvent("End Of Session");		
				FlurryAgent.Instance.onEndSession();
	
		}
		
		void MoveTheLevelNumber()
		{
		}
		void MoveBack()
		{
		}
		
		
		
		// Update is called once per frame
		void Update () {
		
				Ray ray = Hcamera.ScreenPointToRay(Input.mousePosition);
		
		
				// The ray is cast every frame, but the buttons only react on the frame the primary
				// button or touch goes down.
				if (Physics.Raycast (ray,out hit)) {
						if (Input.GetMouseButtonDown (0)) {
								// Ignored once the game is over or already paused.
								if (hit.collider.gameObject == Pausebutton && !isGameover && !isPaused) {
										GamePause ();
										listener.enabled = false;
										audio.PlayOneShot (TouchSound);
										
								}
								
								if (hit.collider.gameObject == Restart) {
										audio.PlayOneShot (TouchSound);
										if (Application.platform == RuntimePlatform.Android) {
												AdMob.showInterstitial ();
										}
                    RestartGame();
                }
								if (hit.collider.gameObject == ResumeButton) {
										audio.PlayOneShot (TouchSound);
										listener.enabled = true;
						if (Application.platform == RuntimePlatform.Android) {
								AdMob.StopAdMob ();
						}
										ResumeGame ();
								}
								if (hit.collider.gameObject == Nextbutton) {
										audio.PlayOneShot (TouchSound);
										if (Application.platform == RuntimePlatform.Android) {
												LeadBoltWrapper.LoadInterstitial ();
												AdMob.StopAdMob ();
										}
										NextButton ();
				}
								// The in-game menu button and the dialog's menu button below do
								// the same thing: they bump the rating counter and then load scene
								// 0.
								if(hit.collider.gameObject==MainMenu)
								{
										audio.PlayOneShot (TouchSound);
										RateUS ();
										MainMenuDialoge ();
				}
								if(hit.collider.gameObject==Mainmenudialog)
								{
										audio.PlayOneShot (TouchSound);
										RateUS ();
										MainMenuDialoge ();
								}
								if(hit.collider.gameObject==RestartGameDailog)
								{
										audio.PlayOneShot (TouchSound);
										if (Application.platform == RuntimePlatform.Android) {
												AdMob.showInterstitial();
										}
										RestartGame ();
								}	
                // Each tap flips sound index 1 off or on, starting with off.
                if (hit.collider.gameObject == Siren) {
                    if (!sirenPlayed) {
                        sirensource[1].enabled = false;
                        sirenPlayed = true;
                    }
                    else {
                        sirensource[1].enabled = true;
                        sirenPlayed = false;
                    }
                    
                    
                }
						}
				}
		}
		
		void CreateTimer(){	
				// Scene 2 is level 1, as Timer reads it.
				timer = gameObject.AddComponent<Timer> ();
				// For example, scene 6 reads timePerLevel[4], which is 120 seconds, and scene 2
				// reads index 0.
				timer.SetTimeDuration (timePerLevel [Application.loadedLevel - 2]);
		}
		
		
		void GamePause()
		{
				PauseDialoge.SetActive (true);
				// Both GamePause and ResumeGame make the same PauseThegame call on every Rotation
				// in the scene.
				StopSteer();
				// This freezes scaled time. The WaitForSeconds in the end coroutines also runs on
				// scaled time.
				Time.timeScale = 0;
				isPaused = true;
				
		}
		
		void StopSteer()
		{
				Rotation[] rp=(Rotation[])FindObjectsOfType(typeof(Rotation));
		foreach(Rotation r in rp)
				{
						r.PauseThegame();
				}
		
		}
		
		void BrakesTheCar()
		{
				CarController[] rp=(CarController[])FindObjectsOfType(typeof(CarController));
		Debug.Log(rp.Length);
		foreach(CarController r in rp)
				{
						r.Pause(true);
				}
		}
		
		void RateUS()
		{
		
				// The counter climbs to 2 and then stops. The main menu shows its rating dialog
				// when the counter reads 2, then resets it. Once the value is 3 it is never below
				// 2, so it stays at 3.
				if(PlayerPrefs.GetInt("rateus")<2)
				{
						PlayerPrefs.SetInt ("rateus",PlayerPrefs.GetInt("rateus")+1);
				}
				PlayerPrefs.SetInt ("ad_flag",2);	
				PlayerPrefs.Save ();	
		
		}
		void NextButton()
		{
				// The next level is the next build index. GameComplete hides this button from
				// scene 21 on, the last scene that timePerLevel covers.
				Application.LoadLevel(Application.loadedLevel+1);	
		
		}
		
		void MainMenuDialoge()
		{
				Time.timeScale=1;	
				Application.LoadLevel(0);	
		}
		void ResumeGame()
		{
				PauseDialoge.SetActive (false);		
				StopSteer ();
				Time.timeScale = 1;
				isPaused = false;
		}
		
		void RestartGame()
		{
				Time.timeScale = 1;
				// Reloading the current index rebuilds the level. Start then creates a new timer
				// and clears the static flags.
				Application.LoadLevel(Application.loadedLevel);
		
		}
		/// <summary>
		/// Result codes: 1 shows the escaped sprite, 2 the win dialog, 3 the civilian sprite; any
		/// other value changes nothing. Each path sets isGameover at once, so the pause button
		/// stops responding during the two-second wait before the dialog.
		/// </summary>
		public void GameOverMessage(int val)
		{
				if(val==1)
				{
						StartCoroutine (TimesUp());
						isGameover =true;
						showads=true;
						timer.pause();
						StopSteer ();
						BrakesTheCar ();
						audio.PlayOneShot (Fail);
				}
				if(val==2)
				{
						StartCoroutine (GameComplete());
						isGameover =true;
						Debug.Log("Chart");
						showads=true;
						timer.pause();
						StopSteer ();
						BrakesTheCar ();
						audio.PlayOneShot (Win);
				}
        if (val == 3) {
            StartCoroutine(CivilianKilled());
            isGameover = true;
            showads = true;
            timer.pause();
            StopSteer();
            BrakesTheCar();
            audio.PlayOneShot(Fail);
        }
		
				if(showads)
				if (Application.platform == RuntimePlatform.Android) {
						showads=false;
				}
		}
		IEnumerator TimesUp()
		{
				
				yield return new WaitForSeconds (2);	
				Gamedialoge.SetActive (true);
				Gamedialoge.GetComponent<SpriteRenderer>().sprite=ThiefEscaped;
				Nextbutton.SetActive (false);
				TimeScore.gameObject.SetActive(true);
				// The failure dialog shows the stored score without adding to it.
				TimeScore.text=PlayerPrefs.GetInt("time").ToString()+" Sec";
				MoneyScore.gameObject.SetActive (true);
				MoneyScore.text = PlayerPrefs.GetInt ("Score").ToString ();
				listener.enabled = false;
		}
		IEnumerator GameComplete()
		{
		
				yield return new WaitForSeconds (2);	
				Gamedialoge.SetActive (true);
				timer.pause();
				// With levels at 0 on scene 2, the check 0 <= 1 passes and levels becomes 1. The
				// increment happens whenever levels is at most the scene index minus 1.
				if (PlayerPrefs.GetInt ("levels") <= Application.loadedLevel - 1) {
						PlayerPrefs.SetInt ("levels", PlayerPrefs.GetInt ("levels") + 1);			
				}
		
				if(Application.loadedLevel<21)	
					Nextbutton.SetActive (true);
				else
						Nextbutton.SetActive (false);
				TimeScore.gameObject.SetActive(true);
				MoneyScore.gameObject.SetActive (true);
				MoneyScore.text = ScoreCalculate().ToString();
				TimeScore.text = PlayerPrefs.GetInt ("time").ToString () + " Sec";
				listener.enabled = false;
		}
		IEnumerator CivilianKilled()
		{
		
				yield return new WaitForSeconds (2);
        timer.pause();
				Gamedialoge.SetActive (true);
				Gamedialoge.GetComponent<SpriteRenderer>().sprite=civilianKilled;
				Nextbutton.SetActive (false);
				TimeScore.gameObject.SetActive(true);
				TimeScore.text=PlayerPrefs.GetInt("time").ToString()+" Sec";
				MoneyScore.gameObject.SetActive (true);
				MoneyScore.text = PlayerPrefs.GetInt ("Score").ToString ();
				listener.enabled = false;
		}
		/// <summary>
		/// Adds 1000 to the stored score on each win and saves it: 0 becomes 1000, and 2500 becomes
		/// 3500. Both branches give the same sum.
		/// </summary>
		int ScoreCalculate()
		{	
				int score=0;
				score=PlayerPrefs.GetInt("Score");
				if(score==0)
				{
						score=1000;
						PlayerPrefs.SetInt("Score",score);
				}
				else
				{
						score=1000+PlayerPrefs.GetInt("Score");
						PlayerPrefs.SetInt("Score",score);
				}
		
				return score; 
		}
}
