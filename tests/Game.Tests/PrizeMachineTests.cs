/*
 * Loads the prize scene with a fixed random seed and zero credits, opens the main menu, and drives
 * the prize machine by opening the prize menu and invoking its spin button. Tests adjust private
 * prize fields through EngineHost.SetField and call supplier.Refresh so the change takes effect.
 * They then check what a spin grants and stores in PlayerPrefs, how the roll animates and ends,
 * and how the supplier weights and picks ship and world prizes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PrizeMachineTests : EngineTest
{
    readonly GameObject scene;
    readonly GameObject mainMenu;
    readonly GameObject prizeMenu;
    readonly RandomPrizeSupplier supplier;

    public PrizeMachineTests()
    {
        // A fixed seed makes every draw repeat from run to run, which keeps the counting ranges
        // below stable.
        Random.InitState(1);
        GameManager.TotalCredits = 0;
        scene = Activate(Scenes.Prize());
        mainMenu = Child(scene, "MainMenu");
        prizeMenu = Child(scene, "PrizeMenu");
        supplier = Find<RandomPrizeSupplier>();
        GameManager.MenuSystem.Open(mainMenu);
        EngineHost.Step(0.1f);
    }

    Prize Prize(string name)
    {
        return Child(scene, "PrizeSupplier/" + name).GetComponent<Prize>();
    }

    /// <summary>
    /// The prize menu is opened and stepped one frame before the spin button is invoked.
    /// </summary>
    void Spin()
    {
        GameManager.MenuSystem.Open(prizeMenu);
        EngineHost.Step(0.1f);
        Child(prizeMenu, "SpinButton").GetComponent<Button>().onClick.Invoke();
    }

    [Fact]
    public void SpinWinsTheNextShipShowsItAndGoesBack()
    {
        // With coins at weight 0 and every world bought, only the ship prize can be drawn. The
        // linear curve replaces the machine's own roll curve.
        EngineHost.SetField(Prize("Coins"), "probablility", 0f);
        GameManager.WorldsInfo.worldItemInfoList.ForEach(world => world.isBought = true);
        EngineHost.SetField(Child(prizeMenu, "PrizeMachine").GetComponent<PrizeMachine>(), "selectedCurveOverTime", AnimationCurve.Linear(0, 0, 1, 1));
        Spin();
        // The ship is marked bought and saved as soon as the spin is invoked, before the roll
        // animation has run.
        Assert.True(GameManager.ShipsInfo.GetShipItemInfo(ShipEnum.SecondShip).isBought);
        Assert.Equal(1, PlayerPrefs.GetInt("SHIP_BOUGHT_SecondShip"));

        Transform content = Child(prizeMenu, "PrizeMachine/Content").transform;
        Vector3 first = content.GetChild(0).localPosition;
        EngineHost.Run(2.5f, 0.1f);
        Assert.NotEqual(first, content.GetChild(0).localPosition);
        Assert.True(Handheld.vibrationCount > 1);

        // After about 5.2 s in total, the item nearest x = 0 shows the second ship's icon and is
        // rescaled. The ship sound plays and the ship reward panel is open, while the prize menu
        // stays shown.
        EngineHost.Run(2.7f, 0.1f);
        PrizeItemInteraction centre = content.GetComponentsInChildren<PrizeItemInteraction>().OrderBy(t => Mathf.Abs(t.transform.localPosition.x)).First();
        Assert.Equal("SecondShipIcon", centre.iconImage.sprite.name);
        Assert.Equal("ShipSound", Find<PrizeMachine>().GetComponent<AudioSource>().clip.name);
        Assert.True(Child(prizeMenu, "RewardInfo/ShipReward").activeSelf);
        Assert.NotEqual(Vector3.one, centre.transform.localScale);
        Assert.True(prizeMenu.activeSelf);

        // About 3.5 s later the machine closes the prize menu and returns to the main menu.
        EngineHost.Run(3.5f, 0.1f);
        Assert.True(mainMenu.activeSelf);
        Assert.False(prizeMenu.activeSelf);
    }

    [Fact]
    public void CoinsAddCreditsAndBringFiftyParticlesThatFadeAway()
    {
        EngineHost.SetField(Prize("Ship"), "probablility", 0f);
        EngineHost.SetField(Prize("World"), "probablility", 0f);
        PlayerPrefs.SetInt("SoundVolume", 0);
        Spin();
        // Coins are credited as soon as the spin is invoked, 250 from zero.
        Assert.Equal(250, GameManager.TotalCredits);

        EngineHost.Run(5.2f, 0.1f);
        // The machine's audio follows the SoundVolume setting of 0, and 50 coin particles exist by
        // this point.
        Assert.Equal(0f, Find<PrizeMachine>().GetComponent<AudioSource>().volume);
        CanvasParticles2[] coins = Object.FindObjectsOfType<CanvasParticles2>();
        Assert.Equal(50, coins.Length);
        EngineHost.Step(0.1f);
        // One step later, at least one coin has grown past 0.6 scale and faded below 0.9 alpha.
        // Within another second every particle is destroyed.
        Assert.Contains(coins, coin => coin.transform.localScale.x > 0.6f && coin.GetComponent<Image>().color.a < 0.9f);
        EngineHost.Run(1f, 0.1f);
        Assert.Empty(Object.FindObjectsOfType<CanvasParticles2>());
    }

    [Fact]
    public void DrawsByWeightAndFakeDrawsFlattenTheWeights()
    {
        EngineHost.SetField(Prize("Coins"), "probablility", 1f);
        EngineHost.SetField(Prize("Ship"), "probablility", 9f);
        EngineHost.SetField(Prize("World"), "probablility", 0f);
        supplier.Refresh();
        // With weights 1:9:0, real draws give coins about a tenth of the time, around 400 of 4000,
        // so the range is 300 to 500. The fake-draw range of 880 to 1120 centres on a quarter, so
        // fake draws do not follow the 1:9 weights.
        int real = Enumerable.Range(0, 4000).Count(i => supplier.GetRandomPrize() is CoinsPrize);
        int fake = Enumerable.Range(0, 4000).Count(i => supplier.GetFakeRandomPrize() is CoinsPrize);
        Assert.InRange(real, 300, 500);
        Assert.InRange(fake, 880, 1120);
        Assert.Equal("250", Prize("Coins").GetAmmountAsString());
        Assert.Equal("", Prize("Ship").GetAmmountAsString());
    }

    [Fact]
    public void ShipIsHowMuchBetterPastTheLastBoughtOrAnEarlierOneOrNone()
    {
        ShipPrize ship = (ShipPrize)Prize("Ship");
        // With howMuchBetter at 2 and SecondShip as the last bought ship, the offered ship is two
        // further on, FourthShip.
        EngineHost.SetField(ship, "howMuchBetter", 2);
        GameManager.ShipsInfo.GetShipItemInfo(ShipEnum.SecondShip).isBought = true;
        supplier.Refresh();
        Assert.Equal("FourthShip", ship.GetName());

        // Once Ship_08 is bought, the offer is a ship that is still unbought and is not Ship_08.
        GameManager.ShipsInfo.GetShipItemInfo(ShipEnum.Ship_08).isBought = true;
        supplier.Refresh();
        Assert.False(GameManager.ShipsInfo.shipItemInfoList.Find(x => x.type.ToString() == ship.GetName()).isBought);
        Assert.NotEqual("Ship_08", ship.GetName());

        // With every ship bought, the ship prize's weight drops to 0 and none of 500 draws returns
        // it.
        GameManager.ShipsInfo.shipItemInfoList.ForEach(x => x.isBought = true);
        supplier.Refresh();
        Assert.Equal(0f, ship.GetProbablility());
        Assert.DoesNotContain(Enumerable.Range(0, 500).Select(i => supplier.GetRandomPrize()), prize => prize == ship);
    }

    [Fact]
    public void WorldIsTheFirstUnboughtOfTwoAndThreeOrNone()
    {
        Prize world = Prize("World");
        supplier.Refresh();
        Assert.Equal("World 2", world.GetName());
        // Applying the prize saves WORLD_BOUGHT_2, so the next Refresh offers World 3. After that
        // is applied too, the world weight is 0.
        world.ApplyPrize();
        Assert.Equal(1, PlayerPrefs.GetInt("WORLD_BOUGHT_2"));

        supplier.Refresh();
        Assert.Equal("World 3", world.GetName());
        world.ApplyPrize();
        supplier.Refresh();
        Assert.Equal(0f, world.GetProbablility());
    }
}
