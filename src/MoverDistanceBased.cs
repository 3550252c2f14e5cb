/*
 * Moves an object along the distance vector as a target approaches along z. The offset follows a
 * curve over the Zoffset approach window. The target is the player from GameManager during play,
 * or a serialized dummy object. In dummy mode it runs regardless of game state.
 */
using UnityEngine;

public class MoverDistanceBased : MonoBehaviour {


    public AnimationCurve motionCurve;

    public Vector3 distance;
    public float Zoffset;

    [SerializeField] GameObject player;
    public bool usePlayerDummy;
    Vector3 startPos;

    private void Awake()
    {
        // With no dummy assigned, dummy mode is turned off, so Anim always has an object to
        // measure from.
        if( player == null)
        {
            usePlayerDummy = false;
        }
    }

	void FixedUpdate () 
    {
        if (usePlayerDummy)
        {
            // In dummy mode, Anim runs every physics step, even outside the Playing state.
            Anim();
        }
        else
        {
            if (GameManager.Player != null)
            {
                player = GameManager.Player.gameObject;
            }

            if (player != null && GameManager.CurrentState == GameManager.GameState.Playing)
            {
                Anim();
            }
        }

	}

    

    void Anim()
    {
        float distance;
        
        distance = transform.position.z - player.transform.position.z;
        // Motion happens only inside the window. Before the window or after passing, the object
        // keeps its last offset.
        if (distance > 0 && distance < Zoffset)
        {
           
            // For example, with Zoffset 20 and a target 5 units away, phase = 0.75. Inside the
            // window the phase is already between 0 and 1, so Repeat leaves it unchanged.
            float phase = (Zoffset - distance) / Zoffset;
                phase = Mathf.Repeat(phase, 1);

            float value = motionCurve.Evaluate(phase);

            Vector3 offset = new Vector3(this.distance.x * value, this.distance.y * value, this.distance.z * value);
            transform.localPosition = startPos + offset;
        }
    }

    void OnEnable()
    {
        startPos = transform.localPosition;
    }

    void OnDisable()
    {
        transform.localPosition = startPos;
    }
}
