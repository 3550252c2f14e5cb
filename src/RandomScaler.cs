/*
 * Gives the object a random scale in Start, with each axis picked between its min and max.
 */
using UnityEngine;

public class RandomScaler : MonoBehaviour {
	[Tooltip("The minimum scale value to use for this object")]
	public Vector3 minScale = Vector3.one;
	[Tooltip("The maximum scale value to use for this object")]
	public Vector3 maxScale = Vector3.one;

    void Start()
    {   
         //calculating the scale
         Vector3 newScale;
         // Each axis draws its own Random.value between 0 and 1, so the proportions are not kept.
         // With equal min and max, that axis is fixed.
         newScale.x =  Mathf.Lerp(minScale.x, maxScale.x, Random.value);
         newScale.y =  Mathf.Lerp (minScale.y, maxScale.y, Random.value);
         newScale.z =  Mathf.Lerp (minScale.z, maxScale.z, Random.value);
         //setting the scale on our object
         transform.localScale = newScale;
    }
}
