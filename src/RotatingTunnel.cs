/*
 * Each frame, turns off both colliders while the object's z rotation is between minRotation and
 * maxRotation, or in the same range plus 180 degrees. It needs at least two colliders assigned.
 */
using UnityEngine;

public class RotatingTunnel : MonoBehaviour {

    public Collider[] colliders;
    public float minRotation;
    public float maxRotation;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // eulerAngles.z is read in the range 0 to 360. With min 80 and max 100, angles of 90 and
        // 270 both disable the colliders.
        if((transform.eulerAngles.z > minRotation && transform.eulerAngles.z < maxRotation) ||
            (transform.eulerAngles.z > minRotation+180 && transform.eulerAngles.z < maxRotation+180))
        {
            colliders[1].enabled = false;
            colliders[0].enabled = false;
        }
        else
        {
            colliders[1].enabled = true;
            colliders[0].enabled = true;
        }
	}
}
