using UnityEngine;
using Data;

/// <summary>
/// Holds the game's shared state. Awake hands the scene's player and menu system to the statics
/// and loads what the player has bought.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum GameState { Menu, Playing }

    public static GameState CurrentState = GameState.Menu;
    public static Transform Player;
    public static int TotalCredits;
    public static ShipsInfo ShipsInfo;
    public static WorldsInfo WorldsInfo;
    public static MenuSystem MenuSystem;

    [SerializeField] Transform player;
    [SerializeField] MenuSystem menuSystem;

    void Awake()
    {
        Player = player;
        MenuSystem = menuSystem;

        // With nothing stored, only the first ship and the first world are bought.
        ShipsInfo = new ShipsInfo();
        foreach (ShipEnum type in System.Enum.GetValues(typeof(ShipEnum)))
        {
            int bought = PlayerPrefs.GetInt(ShipKey(type), type == ShipEnum.FirstShip ? 1 : 0);
            ShipsInfo.shipItemInfoList.Add(new ShipItemInfo { type = type, isBought = bought == 1 });
        }

        WorldsInfo = new WorldsInfo();
        for (int worldID = 1; worldID <= 3; worldID++)
        {
            int bought = PlayerPrefs.GetInt(WorldKey(worldID), worldID == 1 ? 1 : 0);
            WorldsInfo.worldItemInfoList.Add(new WorldItemInfo { worldID = worldID, isBought = bought == 1 });
        }
    }

    public static void SaveShipsInfo()
    {
        foreach (ShipItemInfo info in ShipsInfo.shipItemInfoList)
        {
            PlayerPrefs.SetInt(ShipKey(info.type), info.isBought ? 1 : 0);
        }
    }

    public static void SaveWorldsInfo()
    {
        foreach (WorldItemInfo info in WorldsInfo.worldItemInfoList)
        {
            PlayerPrefs.SetInt(WorldKey(info.worldID), info.isBought ? 1 : 0);
        }
    }

    static string ShipKey(ShipEnum type)
    {
        return "SHIP_BOUGHT_" + type;
    }

    static string WorldKey(int worldID)
    {
        return "WORLD_BOUGHT_" + worldID;
    }
}
