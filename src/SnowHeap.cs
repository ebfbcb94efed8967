/*
 * Reacts to movement of a snow heap object. When its transform moves more than 0.01 units in a
 * frame and its world y scale is below the limit, its local y scale is restored to the start
 * value. Its rigidbody is non-kinematic only while the object tagged ploughtruck is within 12
 * units and the given wheel turns faster than 0.1 rpm; otherwise it is kinematic.
 */
using UnityEngine;

public class SnowHeap : MonoBehaviour {
	Vector3 currentPosition;
	float startScaleY;
	public Transform snoweffects;
	bool isCollided;
	public WheelCollider Wheelcol;
	float t;
	// Use this for initialization
	void Start () {
		currentPosition=transform.position;	
		startScaleY = transform.localScale.y;
		t = 0;
	}
	
	// Update is called once per frame
	void Update () {
	                                                                                                
		if((transform.position-currentPosition).magnitude>0.01f)
		{
			if(transform.lossyScale.y<80.0498f)
			{	
				transform.localScale=new Vector3(transform.localScale.x,startScaleY,transform.localScale.z);
				isCollided = true;
			}
			
		}
		// Updated after the check, so the next frame compares against this frame's position.
		currentPosition=transform.position; 
        
        if (Vector3.Distance(transform.position, GameObject.FindGameObjectWithTag("ploughtruck").transform.position) < 12f && Wheelcol.rpm>0.1f)
            rigidbody.isKinematic = false;
        else
            rigidbody.isKinematic = true;

	}

}
