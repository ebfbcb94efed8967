/*
 * Applies the same aspect correction as MultiResGameObject, but always to both x scale and x
 * position, after first forcing landscape orientation. MultiScaleX applies only the position part,
 * to any object, whenever it is called.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {
    public float x;
    public float y;
    SpriteRenderer render;
		// Use this for initialization
	void Start () {
				Screen.orientation = ScreenOrientation.Landscape;
				render=(SpriteRenderer)gameObject.GetComponent<SpriteRenderer>().renderer;
				Vector3 Samp = Camera.main.WorldToScreenPoint (render.transform.localScale);
				float originalWidth=Screen.width;
				float originalHeight=Screen.height;
				float ScaleX=transform.localScale.x;
				float ScaleGWidth=(ScaleX*480/800)*originalWidth/originalHeight;
				
				transform.localScale=new Vector3(ScaleGWidth,transform.localScale.y,transform.localScale.z);
				
				float XPos=(transform.localPosition.x*480/800)*originalWidth/originalHeight;			
				transform.localPosition=new Vector3(XPos,transform.localPosition.y,transform.localPosition.z);
				
			}
		public static void MultiScaleX(GameObject obj)
		{
				// Each call multiplies the position again. At 1280 by 720, x 10 becomes about
				// 10.67 after one call and about 11.38 after a second.
				float XPos=(obj.transform.localPosition.x*480/800)*Screen.width/Screen.height;			
				obj.transform.localPosition=new Vector3(XPos,obj.transform.localPosition.y,obj.transform.localPosition.z);
		
		}
        }
