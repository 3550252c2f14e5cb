/*
 * Gives each game event its own vibration entry point; all four call Handheld.Vibrate, so they
 * feel the same.
 */
using UnityEngine;

/// <summary>
/// The game's vibrations.
/// </summary>
public static class VibrationManager
{
    public static void PlayFallingBlock()
    {
        Handheld.Vibrate();
    }

    public static void PlayPrizeMachineClick()
    {
        Handheld.Vibrate();
    }

    public static void PlayAwardReceived()
    {
        Handheld.Vibrate();
    }

    public static void PlayRobotStomp()
    {
        Handheld.Vibrate();
    }
}
