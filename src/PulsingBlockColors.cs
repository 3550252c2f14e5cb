/*
 * While playing, cycles a material colour at beatsPerMinute, blending from startingColor to
 * maxColorDifference by the motion curve. The phase resets when not playing.
 */
using UnityEngine;

public class PulsingBlockColors : MonoBehaviour
{

    public float beatsPerMinute;
    public Color startingColor;

    float pulsPerSecond;
    Color startColor;

    float pulsTime;

    float phase;

    public AnimationCurve motionCurve;

    public Color maxColorDifference;

    MeshRenderer _meshRenderer;

    void Awake()
    {
        _meshRenderer = GetComponent<MeshRenderer>();

        pulsPerSecond = beatsPerMinute / 60;
        // For example, 120 BPM gives 2 pulses per second, so each pulse lasts 0.5 s.
        pulsTime = 1 / pulsPerSecond;

        startColor = startingColor;

        phase = 0;
    }

    void Update()
    {
        if(GameManager.CurrentState == GameManager.GameState.Playing)
        {
            phase += Time.deltaTime / pulsTime;

            phase = Mathf.Repeat(phase, 1);

            float value = motionCurve.Evaluate(phase);

            // The colour is written to the shared material, so every renderer using that material
            // changes with it.
            _meshRenderer.sharedMaterial.color = Color.Lerp(startColor, maxColorDifference, value);
        }
        else
        {
            // The colour is left as it was, and the next play restarts the pulse from phase 0.
            phase = 0;
        }
    }

}
