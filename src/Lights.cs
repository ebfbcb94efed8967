/*
 * Blinks the light object. The light stays on for DipperDelay seconds from the start of a cycle,
 * then off for DipperDelay seconds after it was last on. After that the cycle start is reset and
 * the pattern repeats.
 */
using UnityEngine;

public class Lights : MonoBehaviour {
    public GameObject light;
    float current;
    public float DipperDelay;

    float lastLit;
    float temp2;
	// Use this for initialization
	void Start () {
        current = Time.time;
        lastLit = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
        if (current + DipperDelay > Time.time)
        {
            light.SetActive(true);
            lastLit = Time.time;
        }
        else if (current < Time.time)
        {
            if (lastLit + DipperDelay > Time.time)
            {
                light.SetActive(false);
            }
            else
                current = Time.time;
        }
    }
}
