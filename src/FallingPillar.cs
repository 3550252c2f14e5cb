/*
 * Tips a pillar over as the player approaches along z. The tilt angle follows a curve driven by
 * how much of the Zoffset approach window the player has covered. Awake and OnEnable record the
 * start pose and a pivot on the collider's bottom edge. Each physics step while playing rotates to
 * the curve's angle. Once the player passes, the pillar is rebuilt from the start pose at the last
 * angle reached. OnDisable restores the start pose.
 */
using UnityEngine;

public class FallingPillar : MonoBehaviour {

    
    public AnimationCurve motionCurve;
    public float Zoffset;
    public Directions Direction;
    public float DegreesToRotate;

    Quaternion startRotation;
    Vector3 startPosition;

    /// <summary>
    /// The pivot is a world point on the first child collider's bounds, and it is chosen by
    /// Direction.
    /// </summary>
    Vector3 rotationPoint;
    /// <summary>
    /// Holds the angle already applied, so rotate can turn by the difference to a new target
    /// instead of adding up absolute targets.
    /// </summary>
    float rotatedDegrees;
    GameObject player;
    bool isInitialized;
    /// <summary>
    /// This child object sits at the pivot. It moves with the pillar, and it stays put when the
    /// pillar rotates around its own position.
    /// </summary>
    GameObject rotationObject;

    /// <summary>
    /// Gives the sign of the rotation: +1 for left and forward, -1 for right and back.
    /// </summary>
    int dirIndicator;

    void Awake()
    {
        rotationObject = new GameObject();
        rotationObject.transform.parent = transform;
        isInitialized = true;
        // isInitialized is set just above, so this reset always places the pivot. That requires
        // the pivot object to exist already.
        reset();
    }

    void reset()
    {
        rotatedDegrees = 0;
        startRotation = transform.rotation;
        startPosition = transform.localPosition;
        if (isInitialized)
        {
            setRotationPoint();
        }
    }

    void setRotationPoint()
    {
        switch(Direction)
        {
            case Directions.left:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    // Left hinges on the minimum corner, and right on the maximum-x bottom edge.
                    // Both turn about world z. Forward and back hinge at centre x on the far or
                    // near bottom edge and turn about world x.
                    rotationPoint = new Vector3(bounds.min.x, bounds.min.y, bounds.min.z);
                    dirIndicator = 1;
                }
                break;
            case Directions.right:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.max.x, bounds.min.y, bounds.min.z);
                    dirIndicator = -1;
                }
                break;
            case Directions.forward:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.center.x, bounds.min.y, bounds.max.z);
                    dirIndicator = 1;
                }
                break;
            case Directions.back:
                {
                    Bounds bounds = GetComponentInChildren<Collider>().bounds;
                    rotationPoint = new Vector3(bounds.center.x, bounds.min.y, bounds.min.z);
                    dirIndicator = -1;
                }
                break;

        }

        rotationObject.transform.position = rotationPoint;
    }

	void FixedUpdate () 
    {
        // The player is fetched again each step. If GameManager.Player becomes null, the last
        // cached player is kept.
        if (GameManager.Player != null)
        {
            player = GameManager.Player.gameObject;
        }

        if (player != null && GameManager.CurrentState == GameManager.GameState.Playing)
        {
            Vector3 playerPos = player.transform.position;

            // The animation starts once the player is closer than Zoffset, meaning the pillar's z
            // minus the player's z is below Zoffset.
            if (playerPos.z > transform.position.z - Zoffset)
            {
                Anim();
            }
        }
    }

    void Anim()
    {
        float distance;

        distance = transform.position.z - player.transform.position.z;

        // For example, with Zoffset 10 and a player 4 units away, phase = (10 - 4) / 10 = 0.6. The
        // curve value at 0.6 is then scaled by DegreesToRotate.
        float phase = (Zoffset - distance) / Zoffset;
        phase = Mathf.Repeat(phase, 1);

        float value = motionCurve.Evaluate(phase);
        value *= DegreesToRotate;

        if (distance > 0)
        {
            rotate(value);
        }
        else
        {
            // When the player is level with or past the pillar, it is snapped to the start pose
            // turned by the last angle reached.
            setDestionationTransform();
        }
    }

    void rotate(float destDegrees)
    {
        // If the pillar has turned 30 degrees and the target is 45, it turns a further 15, so the
        // total matches the curve value.
        float degrees = destDegrees - rotatedDegrees;

        switch (Direction)
        {
            case Directions.left:
                transform.RotateAround(rotationObject.transform.position, Vector3.forward, dirIndicator * degrees);
                rotatedDegrees += degrees;
                break;
            case Directions.right:
                transform.RotateAround(rotationObject.transform.position, Vector3.forward, dirIndicator * degrees);
                rotatedDegrees += degrees;
                break;
            case Directions.forward:
                transform.RotateAround(rotationObject.transform.position, Vector3.right, dirIndicator * degrees);
                rotatedDegrees += degrees;
                break;
            case Directions.back:
                transform.RotateAround(rotationObject.transform.position, Vector3.right, dirIndicator * degrees);
                rotatedDegrees += degrees;
                break;

        }
    }

    void setDestionationTransform()
    {
        // The pose is rebuilt from the start each time, so repeated calls don't stack rotations.
        transform.localPosition = startPosition;
        transform.rotation = startRotation;

        switch (Direction)
        {
            case Directions.left:
                transform.RotateAround(rotationObject.transform.position, Vector3.forward, dirIndicator * rotatedDegrees);
                break;
            case Directions.right:
                transform.RotateAround(rotationObject.transform.position, Vector3.forward, dirIndicator * rotatedDegrees);
                break;
            case Directions.forward:
                transform.RotateAround(rotationObject.transform.position, Vector3.right, dirIndicator * rotatedDegrees);
                break;
            case Directions.back:
                transform.RotateAround(rotationObject.transform.position, Vector3.right, dirIndicator * rotatedDegrees);
                break;

        }
    }

    void OnEnable()
    {
        reset();
    }

    void OnDisable()
    {
        transform.localPosition = startPosition;
        transform.rotation = startRotation;
    }
}
