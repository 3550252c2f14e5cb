/*
 * Tips a block 90 degrees about a bottom edge at speed degrees per second while the game is
 * playing. The hinge edge and turn sense come from Direction. The finished pose is worked out
 * ahead of time, and the block snaps to it once the turn passes 90 degrees. With repeat set, it
 * starts a new tip from that pose. IsReady reports a completed tip.
 */
using UnityEngine;

public class MovingBlock : IsReadyAble {

    public Directions Direction;    
    public float speed;
    public bool repeat;

    Vector3 rotationPoint;
    /// <summary>
    /// This child object marks the hinge point. Awake creates it before OnEnable, because reset
    /// needs it there.
    /// </summary>
    Transform rotationObject;
    float rotatedDegrees;
    bool stopRotation;

    Quaternion destinationRotation;
    Vector3 destPosition;

    int dirIndicator;

    Vector3 startPosition;
    Quaternion startRotation;

    void OnEnable()
    {
        // OnEnable runs before Start, and both record the pose and reset. Start repeats the
        // capture after any changes made in between.
        startPosition = transform.localPosition;
        startRotation = transform.localRotation;
        reset();
    }

    void OnDisable()
    {
        transform.localPosition = startPosition;
        transform.localRotation = startRotation;
    }

    void Start()
    {
        startPosition = transform.localPosition;
        startRotation = transform.localRotation;
        reset();
    }

    void Awake()
    {
        GameObject rotationObject = new GameObject();
        rotationObject.transform.parent = transform;
        this.rotationObject = rotationObject.transform;
    }

    void reset()
    {
        stopRotation = false;
        rotatedDegrees = 0;
        // This re-reads the collider bounds, so after a repeat the hinge is taken from the block's
        // new pose.
        chooseRotationPoint();
    }

    void chooseRotationPoint()
    {
        switch(Direction)
        {
            case Directions.left:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.min.x, bounds.min.y, bounds.min.z);
                    // Left hinges on the minimum corner and right on the maximum-x bottom edge,
                    // turning about world z. Forward and back hinge at centre x on the far or near
                    // bottom edge, turning about world x.
                    dirIndicator = 1;
                    setDestination(Vector3.forward);
                }
                break;
            case Directions.right:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.max.x, bounds.min.y, bounds.min.z);
                    dirIndicator = -1;
                    setDestination(Vector3.forward);
                }
                break;
            case Directions.forward:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.center.x, bounds.min.y, bounds.max.z);
                    dirIndicator = 1;
                    setDestination(Vector3.right);
                }
                break;
            case Directions.back:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.center.x, bounds.min.y, bounds.min.z);
                    dirIndicator = -1;
                    setDestination(Vector3.right);
                }
                break;
        }
    }

    void setDestination(Vector3 direction)
    {
        rotationObject.transform.position = rotationPoint;
        // The block is turned the full 90 degrees, the resulting local pose is recorded as the
        // destination, and then it is turned back. The block ends where it started.
        transform.RotateAround(rotationObject.transform.position, direction, dirIndicator * 90);
        destinationRotation = transform.localRotation;
        destPosition = transform.localPosition;
        transform.RotateAround(rotationObject.transform.position, direction, -dirIndicator * 90);
    }

    void FixedUpdate()
    {
        if (!stopRotation && GameManager.CurrentState == GameManager.GameState.Playing)
        {
            move();
        }

        // This check runs even when not playing, so a completed tip stays snapped to its
        // destination.
        checkState();
    }

    void move()
    {
        // Each step turns by speed times the fixed timestep. The sign of the turn matches
        // dirIndicator, so it heads toward the precomputed destination.
        float degrees = speed * Time.deltaTime;

        switch(Direction)
        {
            case Directions.left:
                transform.RotateAround(rotationObject.transform.position, Vector3.forward, degrees);
                rotatedDegrees += degrees;
                break;
            case Directions.right:
                transform.RotateAround(rotationObject.transform.position, Vector3.forward, -degrees);
                rotatedDegrees += degrees;
                break;
            case Directions.forward:
                transform.RotateAround(rotationObject.transform.position, Vector3.right, degrees);
                rotatedDegrees += degrees;
                break;
            case Directions.back:
                transform.RotateAround(rotationObject.transform.position, Vector3.right, -degrees);
                rotatedDegrees += degrees;
                break;
        }
    }

    void checkState()
    {
        // A step can overshoot, for example 88 + 3 = 91. Snapping to the stored pose removes the
        // extra degree.
        if(rotatedDegrees > 90)
        {
            // The vibration plays only on the first step past 90, because stopRotation stays true
            // afterward. Repeating blocks never vibrate.
            if (!repeat && !stopRotation)
            {
                VibrationManager.PlayFallingBlock();
            }
            stopRotation = true;           
            setDestinationRotation();
            if(repeat)
            {
                // Reset clears stopRotation and the angle, so a repeating block keeps tipping from
                // the pose it just reached.
                reset();
            }
        }
    }

    void setDestinationRotation()
    {
        transform.localRotation = destinationRotation;
        transform.localPosition = destPosition;
    }

    public override bool IsReady()
    {
        return rotatedDegrees >= 90;
    }

    public override bool CouldBeShow()
    {
        return false;
    }
}
