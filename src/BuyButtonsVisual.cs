using UnityEngine;
using Data;

/// <summary>
/// Holds the world the world menu shows.
/// </summary>
public class BuyButtonsVisual : MonoBehaviour
{
    public WorldItemInfo actualWorldItemInfo;
}
