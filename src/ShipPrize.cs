/*
 * A prize that unlocks a ship. Refresh picks the ship: normally the one howMuchBetter places past
 * the last bought ship in the store's definition order, otherwise a random unbought one. If no
 * ship can be picked, the prize reports zero probability. The icon and name are looked up by the
 * chosen ShipEnum, and applying the prize marks that ship bought in GameManager's ship info and
 * saves it.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShipPrize : Prize
{
    [System.Serializable]
    private class shipIcon
    {
        public Sprite iconSprite;
        public ShipEnum shipEnum;
    }

    [SerializeField]
    private List<shipIcon> shipIconList;

    [HideInInspector]
    public bool availableShip;

    [SerializeField]
    private ShipStoreBuildier shipStoreBuilder;

    [SerializeField]
    private int howMuchBetter = 1;

    /// <summary>
    /// Used until Refresh picks a ship.
    /// </summary>
    private ShipEnum shipEnum = ShipEnum.SecondShip;

    private void Awake()
    {
        
    }

    public override float GetProbablility()
    {
        if(availableShip == false)
        {
            return 0;
        }

        return probablility;
    }

    public override Sprite GetIconSprite()
    {
        return shipIconList.Find(x => x.shipEnum == shipEnum).iconSprite;
    }

    public override void ApplyPrize()
    {
        var shipItemInfo = GameManager.ShipsInfo.shipItemInfoList.Find(x => x.type == shipEnum);
        shipItemInfo.isBought = true;
        GameManager.SaveShipsInfo();
    }

    public override string GetName()
    {
        var shipDefinition = shipStoreBuilder.shipDefinitionList.Find(x => x.ShipEnum == shipEnum);
        return shipDefinition.ShipName;
    }

    public override PrizeTypeEnum GetPrizeTypeEnum()
    {
        return PrizeTypeEnum.ship;
    }

    public override void Refresh()
    {
        SetShipEnum();
    }

    void SetShipEnum()
    {
        // Ends as the highest index of a bought ship, or 0 when none are bought.
        int lastUnlocedShipIndex = 0;
        List<ShipEnum> listOfAvailableShipEnum = new List<ShipEnum>();
        for (int x = 0; x < shipStoreBuilder.shipDefinitionList.Count; ++x)
        {
            var shipdefinition = shipStoreBuilder.shipDefinitionList[x];
            if (GameManager.ShipsInfo.GetShipItemInfo(shipdefinition.ShipEnum).isBought == true)
            {
                lastUnlocedShipIndex = x;
            }
            else
            {
                listOfAvailableShipEnum.Add(shipdefinition.ShipEnum);
            }
        }

        // With 5 ships, ships 0 and 2 bought and howMuchBetter 1, last is 2 and index is min(3, 4)
        // = 3, so ship 3 is chosen while ship 1 stays unbought. With none bought, index is 1. With
        // howMuchBetter at least 1, the chosen ship lies past the last bought one.
        var index = Mathf.Min(lastUnlocedShipIndex + howMuchBetter, shipStoreBuilder.shipDefinitionList.Count - 1);
        // If the last bought ship is the final one, say index 4 of 5, then last + 1 = 5 exceeds 4,
        // so the pick falls back to a random unbought ship.
        if (index > 0 && index <= shipStoreBuilder.shipDefinitionList.Count - 1 && ((lastUnlocedShipIndex + 1) <= shipStoreBuilder.shipDefinitionList.Count - 1))
        {
            shipEnum = shipStoreBuilder.shipDefinitionList[index].ShipEnum;
            availableShip = true;
        }else
        {
            if(listOfAvailableShipEnum.Count > 0)
            {
                // The integer Random.Range excludes the max, so any entry of the list can be
                // drawn.
                index = Random.Range(0, listOfAvailableShipEnum.Count);
                shipEnum = listOfAvailableShipEnum[index];
                availableShip = true;
            }
            else
            {
                // Every ship is bought, so GetProbablility returns 0.
                availableShip = false;
            }
            
        }
    }
}
