/*
 * Each frame, eases the camera background colour toward a target set by changeSkyboxColor, and
 * copies each step to the fog colour.
 */
using UnityEngine;

public class ColorManager : MonoBehaviour {

    public Camera camera;
    public float speed;
    
    private Color destinationColor;
    private bool changingColor;


	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (changingColor)
        {
            // The lerp factor deltaTime*speed takes a fixed fraction of the remaining gap, so
            // 0.02*5 = 0.1 closes a tenth per frame and the steps shrink near the target.
            Color newColor = Color.Lerp(camera.backgroundColor, destinationColor, Time.deltaTime*speed); 
            camera.backgroundColor = newColor;
            RenderSettings.fogColor = newColor;
            if(destinationColor == camera.backgroundColor)
            {
                changingColor = false;
            }
        }
	}

    public void changeSkyboxColor(Color color)
    {
        destinationColor = color;
        changingColor = true;
    }
}
