/*
 * Level selection screen. On Android it shows an interstitial when it opens. On a press it
 * raycasts from the main camera and loads a scene relative to its own build index: level1 loads
 * the next index, level2 the one after, and Backbutton the previous one. The loading overlay
 * appears before either level loads.
 */
using UnityEngine;

public class LevelSelectionSceneScript : MonoBehaviour {
		public GameObject level1;
		public GameObject level2;
		public GameObject Loading;
		RaycastHit hit;
		public GameObject Backbutton;
		// Use this for initialization

		void Start () {
				if (Application.platform == RuntimePlatform.Android) {			
						ChartboostSDK.CBExternal.showInterstitial (ChartboostSDK.CBLocation.Default);
				}
		}
		
		// Update is called once per frame
		void Update () {
		
				Ray rayTouch =  Camera.main.ScreenPointToRay(Input.mousePosition);
		
				if(Input.GetMouseButtonDown(0) && Physics.Raycast(rayTouch,out hit))
				{					
						if(hit.collider.gameObject==level1)
						{
								Loading.SetActive(true);
								Application.LoadLevel(Application.loadedLevel+1);
						}
						if(hit.collider.gameObject==level2)
						{
								Loading.SetActive(true);
								Application.LoadLevel(Application.loadedLevel+2);
						}
						if(hit.collider.gameObject==Backbutton)
						{
								Application.LoadLevel(Application.loadedLevel-1);
						}
				}
		
		}
}
