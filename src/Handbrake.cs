using UnityEngine;

/// <summary>
/// Draws a handbrake button with OnGUI and calls BrakeCar when a touch starts or ends inside it.
/// </summary>
public class Handbrake : MonoBehaviour {
	public Texture2D Handbrakes;
    Rect BrakeRect;
    VehicleControl Vc=null;
    int brakeFinger = -1;

	
	// Use this for initialization
	void Start () {
	
        BrakeRect = new Rect(Screen.width - Utils.getX(130), Utils.getY(240), Handbrakes.width, Handbrakes.height);
        Vc = FindObjectOfType(typeof(VehicleControl)) as VehicleControl;

	}
	
	void OnGUI()
	{
        GUI.DrawTexture(BrakeRect, Handbrakes); 
	
	}
    // Update is called once per frame
    void Update()
    {
        for (int j = 0; j < Input.touchCount; ++j)
        {
            Touch touch = Input.GetTouch(j);
            // GUI rects measure y from the top, while touches measure it from the bottom. With a
            // height of 480, a touch at y 400 becomes 80.
            Vector3 Pos = new Vector3(touch.position.x, Screen.height - touch.position.y);

            if (touch.phase == TouchPhase.Began)
            {
                if (BrakeRect.Contains(Pos))
                {
                    brakeFinger = touch.fingerId;
                    Vc.BrakeCar();
                }
            }
            // Lifting a finger inside the button, or the one that pressed it, calls BrakeCar again,
            // so one press and release makes two calls.
            if (touch.phase == TouchPhase.Ended)
            {
                if (BrakeRect.Contains(Pos) || touch.fingerId == brakeFinger)
                {

                    brakeFinger = -1;
                    Vc.BrakeCar();
                }

            }

        }
    }
}
