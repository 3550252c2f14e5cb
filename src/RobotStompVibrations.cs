/*
 * While playing, triggers the robot-stomp vibration once every duration seconds of play time.
 */
using UnityEngine;

public class RobotStompVibrations : MonoBehaviour
{

    public float duration;

    float timer;

    // Update is called once per frame
    void Update()
    {
        if (GameManager.CurrentState != GameManager.GameState.Playing)
            return;

        timer += Time.deltaTime;
        if (timer > duration)
        {
            Debug.Log("ROBOT STOMP VIBRATIONS");
            VibrationManager.PlayRobotStomp();
            // Subtracting keeps the leftover time, so stomps stay on an even interval instead of
            // drifting.
            timer -= duration;
        }
    }

    void OnEnable()
    {
        // Starting at 0.1 s, the first stomp comes 0.1 s sooner than a full interval.
        timer = 0.1f;
    }
}
