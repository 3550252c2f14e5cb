/*
 * Holds the UI parts of one prize tile: its bounds, icon and amount text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeItemInteraction : MonoBehaviour
{
    public RectTransform bounds;
    public Image iconImage;
    public Text nameText;
    public Text ammountText;

    public void Update()
    {
    }
}
