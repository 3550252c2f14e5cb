/*
 * Moves an object around its enabled position while the game is playing. Each axis has its own
 * curve, scaled per axis, and the curves run on a shared clock that starts at startPhase. OnEnable
 * records the base position and resets the clock. OnDisable puts the object back at the base
 * position.
 */
using UnityEngine;

public class Mover : MonoBehaviour {


    public AnimationCurve XmovingCurve;
    public AnimationCurve YmovingCurve;
    public AnimationCurve ZmovingCurve;

    public Vector3 DistanceScaler;
    public float startPhase;

    GameObject player;
    Vector3 startPos;

    Vector3 phases;
    Vector3 lastKeyTime;

    float phase;

    bool xMove;
    bool yMove;
    bool zMove;

	// Use this for initialization
	void Start () 
    {
        if (XmovingCurve.length > 0)
        {
            // An axis moves only if its curve has keys and its scale is non-zero. Otherwise its
            // offset stays 0.
            xMove = (DistanceScaler.x != 0);
            // The loop period is twice the last key time. For a last key at 1 s, the period is 2
            // s, and times from 1 to 2 are read past the last key according to the curve's
            // post-wrap mode.
            lastKeyTime.x = XmovingCurve.keys[XmovingCurve.length - 1].time *2;
        }
        if(YmovingCurve.length > 0)
        {
            yMove = (DistanceScaler.y != 0);
            lastKeyTime.y = YmovingCurve.keys[YmovingCurve.length - 1].time *2;
        }
        if (ZmovingCurve.length > 0)
        {
            zMove = (DistanceScaler.z != 0);
            lastKeyTime.z = ZmovingCurve.keys[ZmovingCurve.length - 1].time *2;
        }

        // OnEnable already ran before Start, and this sets the clock back to startPhase again.
        phase = startPhase;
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
        // In FixedUpdate, Time.deltaTime returns the fixed timestep, so the clock advances one
        // physics step per call.
        phase += Time.deltaTime;

        float x = 0;
        float y = 0;
        float z = 0;

        if (xMove)
        {
            // Wraps the shared clock into this axis's period. Each axis can loop at its own length
            // while staying in step.
            phases.x = Mathf.Repeat(phase, lastKeyTime.x);
            x = XmovingCurve.Evaluate(phases.x);          
            x *= DistanceScaler.x;
        }
        if(yMove)
        {
            phases.y = Mathf.Repeat(phase, lastKeyTime.y);
            y = YmovingCurve.Evaluate(phases.y);
            y *= DistanceScaler.y;
        }
        if(zMove)
        {
            phases.z = Mathf.Repeat(phase, lastKeyTime.z);
            z = ZmovingCurve.Evaluate(phases.z);
            z *= DistanceScaler.z;
        }
        Vector3 offset = new Vector3(x, y, z);
        transform.localPosition = startPos + offset;
    }

    void OnDisable()
    {
        transform.localPosition = startPos;
    }

    void OnEnable()
    {
        startPos = transform.localPosition;
        phase = startPhase;
    }

}
