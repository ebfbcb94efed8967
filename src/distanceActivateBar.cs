/*
 * Each frame, shows Bars only while this object is under 15 units from heap, and does nothing when
 * heap is unassigned.
 */
using UnityEngine;

//Controls the distance bar
public class distanceActivateBar : MonoBehaviour {
    public Transform heap;
    public GameObject Bars;
	void Start () {
	}

	void Update () {
        if (heap && this.transform)
        {
            if (Vector3.Distance(this.transform.position, heap.position) < 15)
            {

                Bars.SetActive(true);
            }
            else
            {
                Bars.SetActive(false);
            }
        }
	}
}
