/*
 * Keeps a stack of opened menus with only the top one active. Open hides the current top and
 * pushes the new menu. After a delay in scaled game time, GoBack hides and pops the top, shows the
 * menu beneath it and then calls onDone.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the history of opened menus; only the top one shows.
/// </summary>
public class MenuSystem : MonoBehaviour
{
    List<GameObject> history = new List<GameObject>();

    public void Open(GameObject menu)
    {
        if (history.Count > 0)
        {
            history[history.Count - 1].SetActive(false);
        }
        menu.SetActive(true);
        history.Add(menu);
    }

    public void GoBack(float delay, Invokable onDone)
    {
        StartCoroutine(GoBackAfter(delay, onDone));
    }

    IEnumerator GoBackAfter(float delay, Invokable onDone)
    {
        yield return new WaitForSeconds(delay);
        // With an empty history nothing is popped or shown, and only onDone runs.
        if (history.Count > 0)
        {
            history[history.Count - 1].SetActive(false);
            history.RemoveAt(history.Count - 1);
        }
        if (history.Count > 0)
        {
            history[history.Count - 1].SetActive(true);
        }
        if (onDone != null)
        {
            onDone();
        }
    }
}
