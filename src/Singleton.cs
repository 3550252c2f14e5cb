using UnityEngine;
/// <summary>
/// Keeps the first instance for each T across scene loads and exposes it through Instance; any
/// later copy destroys its whole GameObject before its Awakened hook can run.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get { return _instance; } }
    protected Singleton() { }
    private static T _instance;
    public void Awake()
    {
        if (_instance != null)
        {
            Debug.Log("Trying to create second instance of " + gameObject.name + " destroying the second");
            Destroy(gameObject);
            return;
        }
        else
        {
            DontDestroyOnLoad(gameObject);
        }
        if (!(this is T))
        {
            // Only logs; Instance is still assigned from GetComponent<T>.
            Debug.LogError("Error type");
        }
        _instance = gameObject.GetComponent<T>();
        Awakened();
    }

    protected virtual void Awakened()
    {
    }
}
