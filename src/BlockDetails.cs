/*
 * Measures a block's footprint from two marker transforms, as absolute world distances: length
 * along z and width along x. It also finds the child named "Plane".
 */
using UnityEngine;

public class BlockDetails : MonoBehaviour {

    public int id;

    public Transform StartLeft;
    public Transform EndRight;

    public float GetLength()
    {
        return Mathf.Abs(EndRight.position.z - StartLeft.position.z);
    }

    public float GetWidth()
    {
        return Mathf.Abs(EndRight.position.x - StartLeft.position.x);
    }

    public GameObject GetPlane()
    {
        return transform.Find("Plane").gameObject;
    }
}
