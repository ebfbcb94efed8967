using UnityEngine;

public class Vselection : MonoBehaviour {

	public GameObject backGroundImage;
	
	RaycastHit hit;
	private bool isDisable;

	public AudioClip Click;

	//back and next buttons for selecting cars
	public GameObject next;
	public GameObject back;

	//back and next buttons for selecting level
	public GameObject nextlevel;
	public GameObject backbutton;

	//cars
	public GameObject redcar;
	public GameObject oldcar;

	void Start () {
		//initialization
		Time.timeScale = 1;
		isDisable = false;
		// set selected car to 0 at start
		PlayerPrefs.SetInt("car", 0);
		PlayerPrefs.Save();
		oldcar.transform.gameObject.SetActive(true);
		redcar.transform.gameObject.SetActive(false);
	}

	void OnApplicationQuit()
	{
		FlurryAgent.Instance.logEvent("End Of Session");
		FlurryAgent.Instance.onEndSession();
	}

	void Update()
	{
		Ray ray;
		ray = camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit))
		{
			if (Input.GetMouseButtonDown(0))
			{
				if (hit.collider.gameObject == next)
				{
					//to select the red car (car = 1) when the next button is pressed
					PlayerPrefs.SetInt("car", 1);
					PlayerPrefs.Save();
					oldcar.transform.gameObject.SetActive(false);
					redcar.transform.gameObject.SetActive(true);

				}
				if (hit.collider.gameObject == back )
				{
					//to select the old car (car = 0) when the previous button is pressed
					PlayerPrefs.SetInt("car", 0);
					PlayerPrefs.Save();
					oldcar.transform.gameObject.SetActive(true);
					redcar.transform.gameObject.SetActive(false);

				}
				if (hit.collider.gameObject == nextlevel)
				{
					//load the next level
					Application.LoadLevel(Application.loadedLevel+1);
				}

				if (hit.collider.gameObject == backbutton)
				{
					//load the previous level
					Application.LoadLevel(Application.loadedLevel - 1);
				}
				
			}
		}
	}
}
