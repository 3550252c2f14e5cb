using UnityEngine;

public class MeshActivator : MonoBehaviour
{
    

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    void OnTriggerEnter(Collider other)
    {
        // Shows the mesh on contact with an ObstaclesActivator trigger. Nothing here hides it
        // again.
        if (other.tag == "ObstaclesActivator")
        {                      
            GetComponent<MeshRenderer>().enabled = true;
        }
    }
}
