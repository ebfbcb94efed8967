/*
 * Rescales x position and x scale once at start, from a 480 by 800 design ratio to the screen's
 * aspect ratio. For example, an x scale of 2 on a 1280 by 720 screen becomes 2 × 0.6 × 1.78 ≈
 * 2.13. Each flag turns one of the two adjustments on or off.
 */
using UnityEngine;

public class MultiResGameObject : MonoBehaviour {
	public bool MultiresPosition=true; 
	public bool MultiresScale=true; 
	
	// Use this for initialization
	void Start () {
		float screenWidth=Screen.width;
		float screenHeight=Screen.height;
		float scalex=transform.localScale.x;
		float initialResolutionWidth_scale=(scalex*480/800)*screenWidth/screenHeight;
		
		
		
		if(MultiresScale)
			transform.localScale=new Vector3(initialResolutionWidth_scale,transform.localScale.y,transform.localScale.z);
		
		if(MultiresPosition)
		{
			float XPos=(transform.localPosition.x*480/800)*screenWidth/screenHeight;		
			transform.localPosition=new Vector3(XPos,transform.localPosition.y,transform.localPosition.z);
		}
	}
}
