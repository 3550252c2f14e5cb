/*
 * A prize that unlocks a world. Refresh picks the first unbought world with ID 2 or 3 in
 * GameManager's world list and marks the prize available; if there is none, it reports zero
 * probability. Awake gathers the scene's WorldItemInteraction objects so GetName can return the
 * name of the one matching worldID. Applying the prize marks that world bought and saves it.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldPrize : Prize
{
    [System.Serializable]
    private class worldIcon
    {
        public Sprite iconSprite;
        public int worldID;
    }

    [SerializeField]
    private List<worldIcon> worldIconList;

    [HideInInspector]
    public bool availableWorld;

    private ShipStoreBuildier shipStoreBuilder;

    List<WorldItemInteraction> worldItemInteractionList;

    /// <summary>
    /// Used until Refresh picks a world.
    /// </summary>
    private int worldID = 2;


    public override float GetProbablility()
    {
        if(availableWorld == false)
        {
            return 0;
        }

        return probablility;
    }
    public override Sprite GetIconSprite()
    {
        // Returns null when there is no icon list or no entry for the current worldID.
        if(worldIconList != null)
        {
            var worldIconObject = worldIconList.Find(x => x.worldID == worldID);
            if(worldIconObject != null)
                return worldIconObject.iconSprite;
            else
                return null;
        }else
        {
            return null;
        }
    }

    public override void ApplyPrize()
    {
        // Looks the world up by ID in the saved world info before marking it bought and saving.
        var worldItemInfo = GameManager.WorldsInfo.worldItemInfoList.Find(x => x.worldID == worldID);
        worldItemInfo.isBought = true;
        GameManager.SaveWorldsInfo();
    }

    public override void Refresh()
    {
        SetWorldID();
    }

    public override string GetName()
    {
        // Returns an empty name when Awake has not run or no scene object matches worldID.
        if(worldItemInteractionList != null)
        {
            var worldItemInteraction = worldItemInteractionList.Find(x => x.worldID == worldID);
            if(worldItemInteraction != null)
            {
                return worldItemInteraction.name;
            }
            else
            {
                return string.Empty;
            }
        }else
        {
            return string.Empty;
        }
    }

    public override PrizeTypeEnum GetPrizeTypeEnum()
    {
        return PrizeTypeEnum.world;
    }

    void Awake()
    {
        worldItemInteractionList = new List<WorldItemInteraction>();
        // Collects only the active objects present when Awake runs; any created later are not in
        // the list.
        foreach( var worldItemInteraction in FindObjectsOfType<WorldItemInteraction>())
        {
            worldItemInteractionList.Add(worldItemInteraction);
        }
    }

    void SetWorldID()
    {
        List<int> listOfAvailableWorldIDs = new List<int>();
        foreach(var worldItemInfo in GameManager.WorldsInfo.worldItemInfoList)
        {
            // Only worlds 2 and 3 qualify, taken in the order of the world list.
            if(worldItemInfo.isBought == false &&
             worldItemInfo.worldID >= 2 && 
             worldItemInfo.worldID <= 3)
            {
                listOfAvailableWorldIDs.Add(worldItemInfo.worldID);
            }
        }

        // Takes the first qualifying entry: if world 2 is bought and world 3 is not, worldID
        // becomes 3.
        if(listOfAvailableWorldIDs.Count > 0 && listOfAvailableWorldIDs[0] > 1)
        {
            worldID = listOfAvailableWorldIDs[0];
            availableWorld = true;
        }else
        {
            // Both worlds are bought, so GetProbablility returns 0.
            availableWorld = false;
        }
    }
}
