/*
 * Offsets an object from its enabled position using three curves on a shared clock that advances
 * at speed times the timestep. An axis can loop continuously. In that case its curve repeats, and
 * each finished cycle adds the curve's end value, so the motion keeps advancing instead of jumping
 * back.
 */
using UnityEngine;

public class ObstacleMove : MonoBehaviour {


    public AnimationCurve XmovingCurve;
    public AnimationCurve YmovingCurve;
    public AnimationCurve ZmovingCurve;

    public float speed = 1;

    public Vector3 DistanceScaler;
    public float startPhase;
    public bool loopContinuousX;
    public bool loopContinuousY;
    public bool loopContinuousZ;


    GameObject player;
    Vector3 startPos;


    Vector3 phases;
    Vector3 lastKeyLength;

    float phase;

    Vector2 XcurveValues;
    Vector2 YcurveValues;
    Vector2 ZcurveValues;


    void Start()
    {
        phase = startPhase;
        if (XmovingCurve.length > 0 && loopContinuousX)
        {
            // For a looping axis, this stores the period (the last key time) and the curve's value
            // at that key. These are the two numbers Anim needs each step.
            lastKeyLength.x = XmovingCurve.keys[XmovingCurve.length - 1].time;
            XcurveValues = new Vector2(lastKeyLength.x, XmovingCurve.Evaluate(lastKeyLength.x));            
        }
        if (YmovingCurve.length > 0 && loopContinuousY)
        {
            lastKeyLength.y = YmovingCurve.keys[YmovingCurve.length - 1].time;
            YcurveValues = new Vector2(lastKeyLength.y, YmovingCurve.Evaluate(lastKeyLength.y));            
        }
        if (ZmovingCurve.length > 0 && loopContinuousZ)
        {
            lastKeyLength.z = ZmovingCurve.keys[ZmovingCurve.length - 1].time;
            ZcurveValues = new Vector2(lastKeyLength.z, ZmovingCurve.Evaluate(lastKeyLength.z));           
        }
    }

    void FixedUpdate()
    {
        if (GameManager.CurrentState == GameManager.GameState.Playing)
        {
            Anim();
        }
    }

    void Anim()
    {
        phase += Time.deltaTime * speed;

        // Wraps the clock into each axis's period. The next lines replace the result for
        // non-looping axes with the raw clock.
        phases.x = Mathf.Repeat(phase, XcurveValues.x);
        phases.y = Mathf.Repeat(phase, YcurveValues.x);
        phases.z = Mathf.Repeat(phase, ZcurveValues.x);

        if (!loopContinuousX)
        {
            phases.x = phase;
        }
        if (!loopContinuousY)
        {
            phases.y = phase;
        }
        if (!loopContinuousZ)
        {
            phases.z = phase;
        }

        float x = XmovingCurve.Evaluate(phases.x);
        if(loopContinuousX)
        {
            // For example, with a period of 2 and an end value of 3, a clock of 5 evaluates at 1
            // and adds (int)(5 / 2) * 3 = 6.
            x += (int)(phase / XcurveValues.x) * XcurveValues.y;
        }

        x *= DistanceScaler.x;

        float y = YmovingCurve.Evaluate(phases.y);
        if (loopContinuousY)
        {  
            y += (int)(phase / YcurveValues.x) * YcurveValues.y;        
        }

        y *= DistanceScaler.y;

        float z = ZmovingCurve.Evaluate(phases.z);
        if(loopContinuousZ)
        {
            z += (int)(phase / ZcurveValues.x) * ZcurveValues.y;
        }

        z *= DistanceScaler.z;

        Vector3 offset = new Vector3(x, y, z);
        transform.localPosition = startPos + offset;
    }


    void OnDisable()
    {
        transform.localPosition = startPos;
    }

    void OnEnable()
    {
        // The base position is taken on each enable, and OnDisable returns the object there.
        startPos = transform.localPosition;
        phase = startPhase;
    }
}
