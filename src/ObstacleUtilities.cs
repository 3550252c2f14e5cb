/*
 * Switches an obstacle's child colliders on only when the player comes within a z and x range
 * ahead of it, and deactivates the obstacle once the player is far enough past. Colliders are
 * turned off on disable, and the first physics step only caches the player's transform.
 */
using UnityEngine;

public class ObstacleUtilities : MonoBehaviour {

    [SerializeField] float Zoffset;
    [SerializeField] float Xoffset;


    [SerializeField] bool showGizmo ;



    Transform playerPosition;
    Collider[] colliders;

    /// <summary>
    /// Tracks the last state written by setCollidersState. It starts false whatever the colliders'
    /// own enabled flags are.
    /// </summary>
    bool collidersState;
   
	void Awake () {
        colliders = GetComponentsInChildren<Collider>();
	}

    void OnDisable()
    {
        setCollidersState(false);
    }

	void FixedUpdate () 
    {

        if (playerPosition == null)
        {
            // Checks begin on the step after the player's transform is cached.
            playerPosition = GameManager.Player.transform;
        }
        else
        {
            setColliderEnabledState();
        }		
	}

    void setCollidersState(bool state)
    {
        collidersState = state;
        foreach(Collider col in colliders)
        {
            col.enabled = state;
        }
    }

    void setColliderEnabledState()
    {
        float distance;
        distance = transform.position.z - playerPosition.position.z;
        // The player is still more than Zoffset short of the obstacle, so nothing changes yet.
        if( distance > Zoffset)
        {
            return;
        }

        if (!collidersState && distance > 0)
        {

            // For example, with Zoffset 30 and Xoffset 4, a player 25 units short and 2 units to
            // the side turns the colliders on.
            if (Mathf.Abs(transform.position.x - playerPosition.position.x) < Xoffset)
            {
                setCollidersState(true);
            }
        }
        else if (distance < -Zoffset)
        {
            gameObject.SetActive(false);
        }
        

    }

    void OnDrawGizmos()
    {
        if (showGizmo)
        {
            //enabled regieon
            Gizmos.color = Color.blue;

            // The blue spheres mark ±Zoffset along z, and the red spheres mark ±Xoffset along x.
            // All are drawn at height 5 with radius 5.
            Vector3 fromPos = new Vector3(transform.position.x, 5, transform.position.z  - Zoffset);
            Vector3 toPos = new Vector3(transform.position.x, 5, transform.position.z + Zoffset);

            Gizmos.DrawSphere(fromPos, 5);
            Gizmos.DrawSphere(toPos, 5);


            Gizmos.color = Color.red;

            fromPos = new Vector3(transform.position.x - Xoffset, 5, transform.position.z);           
            toPos = new Vector3(transform.position.x + Xoffset, 5, transform.position.z);

            Gizmos.DrawSphere(fromPos, 5);
            Gizmos.DrawSphere(toPos, 5);

        }
    }

}
