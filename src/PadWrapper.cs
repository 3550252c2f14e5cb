using UnityEngine;

/// <summary>
/// The menus the gamepad drives: 0 main, 1 restart, 2 pause, 3 store, 4 world.
/// </summary>
public class PadWrapper : MonoBehaviour
{
    public GameObject[] Menus;
}
