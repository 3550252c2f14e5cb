/*
 * Each physics step, scales the object between its Awake scale and that scale plus
 * maxScaleDifference. The blend is the motion curve read at SoundManager's current phase.
 */
using UnityEngine;

public class PulsingBlock : MonoBehaviour
{

    float beatsPerMinute;

    float pulsPerSecond;
    Vector3 startScale;

    float pulsTime;

    float phase;

    public AnimationCurve motionCurve;

    public Vector3 maxScaleDifference;



    void Awake()
    {
        startScale = transform.localScale;
      
    }

    void FixedUpdate()
    {
        float phase = SoundManager.GetPhase();
        float value = motionCurve.Evaluate(phase);

        transform.localScale = Vector3.Lerp(startScale, startScale + maxScaleDifference, value);
    }
}
