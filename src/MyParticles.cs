using UnityEngine;

/// <summary>
/// Spawns UI particle effects under its own transform.
/// </summary>
public class MyParticles : MonoBehaviour
{
    public enum particleEnum { coin }

    /// <summary>
    /// One prefab per particleEnum value, in the enum's order.
    /// </summary>
    [SerializeField] CanvasParticles2[] prefabs;

    public void StartParticles(particleEnum particle, int count)
    {
        for (int i = 0; i < count; i++)
        {
            CanvasParticles2 copy = Instantiate(prefabs[(int)particle], transform);
            copy.SetStartPosition(transform.position);
        }
    }
}
