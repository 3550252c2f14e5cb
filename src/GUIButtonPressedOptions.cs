using UnityEngine;

/// <summary>
/// The objects a toggle shows when on (normalState) and when off (turnOffState).
/// </summary>
public class GUIButtonPressedOptions : MonoBehaviour
{
    public GameObject[] normalState;
    public GameObject[] turnOffState;

    public void SetActiveObjectList(GameObject[] list, bool active)
    {
        foreach (GameObject item in list)
        {
            item.SetActive(active);
        }
    }
}
