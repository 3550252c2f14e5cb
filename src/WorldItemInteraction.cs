using UnityEngine;

/// <summary>
/// One world button of the world menu.
/// </summary>
public class WorldItemInteraction : MonoBehaviour
{
    public int worldID;

    public void OnClick()
    {
        FindObjectOfType<BuyButtonsVisual>().actualWorldItemInfo = GameManager.WorldsInfo.worldItemInfoList.Find(x => x.worldID == worldID);
    }
}
