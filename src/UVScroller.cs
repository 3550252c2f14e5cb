/*
 * Scrolls a renderer's main texture every frame by adding the per-axis speeds scaled by frame
 * time, so the scroll rate does not depend on frame rate.
 */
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


    void Start()
    {

    }

    void Update()
    {
        x += xSpeed * Time.deltaTime;
        y += ySpeed * Time.deltaTime;
        // The offset is set from the running totals each frame, not added to the material's
        // current offset.
        GetComponent<Renderer>().material.mainTextureOffset = new Vector2(x, y);
    }
}
