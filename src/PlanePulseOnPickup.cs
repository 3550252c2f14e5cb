/*
 * Pulses the colours of MaterialManager's level materials toward a given colour for pulseTime
 * seconds when PulseToColor is called. The blend follows pulseCurve and is weighted by the
 * colour's alpha. Otherwise the materials are held at the curve's 0 value, starting from colours
 * captured in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlanePulseOnPickup : MonoBehaviour {

    public float pulseTime;
    public AnimationCurve pulseCurve;

    MaterialManager materialManager;
    List<Material> materialList;

    Color destColor;
    List<Color> startColorList;

    /// <summary>
    /// The timer starts at infinity, so no pulse runs until PulseToColor sets it to 0.
    /// </summary>
    float pulseTimer = float.PositiveInfinity;

	// Use this for initialization
	void Start () 
    {
        materialManager = FindObjectOfType<MaterialManager>();
        startColorList = new List<Color>();

        materialList = materialManager.levelMaterialList;

        for (int i = 0; i < materialList.Count; i++)
        {
            // Start colours are stored by index and must stay aligned with materialList.
            startColorList.Add(materialList[i].color);
        }

	}

    public void PulseToColor(Color color)
    {
        destColor = color;
        pulseTimer = 0;
    }

    void Update()
    {
        pulseTimer += Time.deltaTime;
        
        float phase = pulseTimer / pulseTime;

        // For example, with pulseTime 0.5 and a timer of 0.25, the phase is 0.5. A curve value of
        // 1 and an alpha of 0.4 put the colour 40% of the way to destColor.
        if (pulseTimer < pulseTime )
        {
            SetColorToList(phase);            
        }
        else
        {
            // The resting colour is the curve at 0. It returns to the captured colour only if the
            // curve is 0 there.
            SetColorToList(0);
        }
    }

    void SetColorToList(float phase)
    {
        for (int i = 0; i < materialList.Count; i++)
        {
            materialList[i].color = Color.Lerp(startColorList[i], destColor, pulseCurve.Evaluate(phase) * destColor.a);
        }
    }

    void OnDestroy()
    {
        SetColorToList(0);
    }

}
