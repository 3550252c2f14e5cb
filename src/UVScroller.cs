using UnityEngine;
using UnityEngine.UI;
using Data;


public class UVScroller : MonoBehaviour
{
    [Tooltip("Speed to scroll in the X direction")]
    public float xSpeed = 1.0f;
    [Tooltip("Speed to scroll in the Y direction")]
    public float ySpeed;


    private float x = 0f;
    private float y = 0f;


    /// <summary>
    /// Start and Update are empty, so this component changes nothing at runtime.
    /// </summary>
    void Start()
    {

    }

    void Update()
    {
        
    }
}
