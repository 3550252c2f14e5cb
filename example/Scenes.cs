/*
 * Builds the three scenes in code, each as a tree under an inactive root, so nothing wakes until
 * the caller activates the root and Unity runs Awake and Start over the whole tree. Make, Add,
 * Hidden and Button create children, and Set writes private serialized fields by name, as a scene
 * file would store them. Menus gives every scene a MenuSystem plus a GameManager wired to it and
 * to the player. The prize scene also fills private lists of nested item types by reflection and
 * builds animation curves from flat time and value pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using JalvoVio.Internal.Ads;

/// <summary>
/// Builds in code what the game's scene files hold: each scene is built inactive, its serialized
/// fields set, then activated, as a scene load does.
/// </summary>
public static class Scenes
{
    public static GameObject Make(string name, Transform parent, params Type[] types)
    {
        // RectTransform is given to the constructor and skipped in the loop; every other type is
        // added once, in the order passed.
        bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
        GameObject go = rect ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
        // With false the child keeps its zero local position, so it sits at its parent's origin;
        // under the inactive root, added components do not Awake yet.
        go.transform.SetParent(parent, false);
        foreach (Type type in types)
        {
            if (type != typeof(RectTransform))
            {
                go.AddComponent(type);
            }
        }
        return go;
    }

    public static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent, typeof(T)).GetComponent<T>();
    }

    public static void Set(UnityEngine.Object target, string field, object value)
    {
        // The name must match the field's declared spelling exactly, such as ammount or
        // probablility, because nothing checks it at compile time.
        EngineHost.SetField(target, field, value);
    }

    public static GameObject Hidden(string name, Transform parent, params Type[] types)
    {
        GameObject go = Make(name, parent, types);
        // Used for objects that components show later, such as holders, rewards and prefab
        // templates.
        go.SetActive(false);
        return go;
    }

    public static Button Button(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
    {
        Button button = Add<Button>(name, parent);
        // The listener is wired in code, so onClick.Invoke on the returned button calls it
        // directly.
        button.onClick.AddListener(onClick);
        return button;
    }

    static GameObject NewScene()
    {
        GameObject scene = new GameObject("Scene");
        // Deactivated at once so that nothing added under it wakes while fields are still unset.
        scene.SetActive(false);
        return scene;
    }

    static MenuSystem Menus(Transform scene, Transform player)
    {
        // Both fields are set before activation, so GameManager.Awake hands them to its statics;
        // player is null in scenes without one.
        MenuSystem menuSystem = Add<MenuSystem>("MenuSystem", scene);
        GameManager gameManager = Add<GameManager>("GameManager", scene);
        Set(gameManager, "player", player);
        Set(gameManager, "menuSystem", menuSystem);
        return menuSystem;
    }

    /// <summary>
    /// The start screen: the main menu, the EULA, rankings, the ad object and the rating prompt,
    /// with DebugMode in a debug build.
    /// </summary>
    public static GameObject Start()
    {
        Transform scene = NewScene().transform;
        MenuSystem menuSystem = Menus(scene, null);
        Make("MainMenu", scene);

        EULAManager eula = Add<EULAManager>("EULA", scene);
        GameObject eulaHolder = Hidden("EULAHolder", eula.transform);
        Set(eula, "holder", eulaHolder);
        Set(eula, "eulaLink", "https://example.com/eula");
        // Program presses AcceptButton by looking up this exact name under EULAHolder.
        Button("AcceptButton", eulaHolder.transform, eula.OnAcceptButtonClicked);
        Button("ReadButton", eulaHolder.transform, eula.OnReadEULAClicked);

        Make("RankingCloudAdapter", scene, typeof(RankingCloudAdapter));
        Make("NetworkChecker", scene, typeof(NetworkChecker));

        // Both components share one object because AdAdapter.Start looks up its IAdEvents with
        // GetComponent on its own GameObject.
        GameObject ads = Make("Ads", scene, typeof(SuperSonicObject), typeof(AdAdapter));
        Set(ads.GetComponent<AdAdapter>(), "m_appKey", "app-key");
        Set(ads.GetComponent<AdAdapter>(), "m_bannerId", "banner");

        RateMeLikeMe rateMe = Add<RateMeLikeMe>("RateMeLikeMe", scene);
        // Hidden at first; RateMeLikeMe.Start shows it on the counted start or when m_showAlways
        // is set.
        GameObject rateHolder = Hidden("RateHolder", rateMe.transform);
        Set(rateMe, "m_holder", rateHolder);
        Set(rateMe, "m_storeLink", "https://example.com/store");
        Button("RateButton", rateHolder.transform, rateMe.OnRateClicked);
        Button("LaterButton", rateHolder.transform, rateMe.OnLaterClicked);

        DebugMode debugMode = Add<DebugMode>("DebugMode", scene);
        // DebugMode's fields are public, so they are assigned directly instead of through Set.
        debugMode.m_alwaysShowRateLike = true;
        debugMode.m_adManagerReference = ads.GetComponent<AdAdapter>();
        debugMode.m_rateMeReference = rateMe;
        return scene.gameObject;
    }

    static object IconList(Type owner, string itemType, string keyField, IEnumerable keys)
    {
        // The element type is a private nested type, so the list is built by reflection. Each key
        // becomes one item made with its non-public constructor, its key field set and its
        // iconSprite named after the key plus Icon. For example, worldIcon with keys 2 and 3 gives
        // items with worldID 2 and 3 and sprites 2Icon and 3Icon. GetField is called without
        // binding flags, so the key and iconSprite fields must be public.
        Type item = owner.GetNestedType(itemType, BindingFlags.NonPublic);
        IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
        foreach (object key in keys)
        {
            object icon = Activator.CreateInstance(item, true);
            item.GetField(keyField).SetValue(icon, key);
            item.GetField("iconSprite").SetValue(icon, new Sprite(key + "Icon"));
            list.Add(icon);
        }
        return list;
    }

    static T Prize<T>(Transform supplier, string name, int ammount, float probablility) where T : Prize
    {
        // Each prize is a component on its own child of the supplier, with its name, amount,
        // probablility, icon and sound set.
        T prize = Add<T>(name, supplier);
        Set(prize, "name", name);
        Set(prize, "ammount", ammount);
        Set(prize, "probablility", probablility);
        Set(prize, "iconSprite", new Sprite(name + "Icon"));
        Set(prize, "audioClip", new AudioClip(name + "Sound"));
        return prize;
    }

    static AnimationCurve Curve(params float[] timesAndValues)
    {
        // Reads the numbers as time, value pairs: Curve(0, 0.5f, 1, 1.5f) gives keys (0, 0.5) and
        // (1, 1.5); integer division drops an odd last number.
        Keyframe[] keys = new Keyframe[timesAndValues.Length / 2];
        for (int i = 0; i < keys.Length; i++)
        {
            keys[i] = new Keyframe(timesAndValues[2 * i], timesAndValues[2 * i + 1]);
        }
        return new AnimationCurve(keys);
    }

    /// <summary>
    /// The main menu, with the world buttons, and the prize machine's menu (hidden) with its spin
    /// button.
    /// </summary>
    public static GameObject Prize()
    {
        Transform scene = NewScene().transform;
        Make("Canvas", scene, typeof(Canvas));
        Menus(scene, null);
        GameObject mainMenu = Make("MainMenu", scene);
        GameObject prizeMenu = Hidden("PrizeMenu", scene);
        // Templates sit under an inactive holder so they never run themselves.
        Transform prefabs = Hidden("Prefabs", scene).transform;

        // World IDs 1 to 3 match the ones GameManager.Awake loads.
        for (int worldID = 1; worldID <= 3; worldID++)
        {
            Add<WorldItemInteraction>("World " + worldID, mainMenu.transform).worldID = worldID;
        }
        Add<BuyButtonsVisual>("BuyButtons", mainMenu.transform);

        ShipStoreBuildier store = Add<ShipStoreBuildier>("ShipStore", scene);
        store.shipDefinitionList = new List<ShipDefinition>();
        // One definition per ShipEnum value, named after it, in enum order.
        foreach (ShipEnum ship in Enum.GetValues(typeof(ShipEnum)))
        {
            store.shipDefinitionList.Add(new ShipDefinition { ShipEnum = ship, ShipName = ship.ToString() });
        }

        RandomPrizeSupplier supplier = Add<RandomPrizeSupplier>("PrizeSupplier", scene);
        Prize<CoinsPrize>(supplier.transform, "Coins", 250, 6);
        ShipPrize shipPrize = Prize<ShipPrize>(supplier.transform, "Ship", 1, 2);
        Set(shipPrize, "shipStoreBuilder", store);
        Set(shipPrize, "shipIconList", IconList(typeof(ShipPrize), "shipIcon", "shipEnum", Enum.GetValues(typeof(ShipEnum))));
        WorldPrize worldPrize = Prize<WorldPrize>(supplier.transform, "World", 1, 2);
        // Icons exist only for worlds 2 and 3.
        Set(worldPrize, "worldIconList", IconList(typeof(WorldPrize), "worldIcon", "worldID", new[] { 2, 3 }));

        // This tile becomes the machine's prizeItemPrefab below.
        GameObject tile = Make("PrizeItem", prefabs, typeof(RectTransform), typeof(PrizeItemInteraction));
        ((RectTransform)tile.transform).sizeDelta = new Vector2(100, 100);
        PrizeItemInteraction item = tile.GetComponent<PrizeItemInteraction>();
        item.bounds = (RectTransform)tile.transform;
        item.iconImage = Add<Image>("Icon", tile.transform);
        item.nameText = Add<Text>("Name", tile.transform);
        item.ammountText = Add<Text>("Ammount", tile.transform);

        CanvasParticles2 coin = Make("CoinParticle", prefabs, typeof(RectTransform), typeof(Image), typeof(CanvasParticles2)).GetComponent<CanvasParticles2>();
        Set(coin, "scaleCurve", Curve(0, 0.5f, 1, 1.5f));
        Set(coin, "fadeCurve", Curve(0, 1, 1, 0));
        Set(coin, "minDuration", 0.5f);
        Set(coin, "maxDuration", 1f);
        MyParticles particles = Add<MyParticles>("Particles", scene);
        // One prefab at index 0, matching particleEnum.coin, since MyParticles indexes the array
        // by the enum value.
        Set(particles, "prefabs", new[] { coin });

        RewardInfo reward = Make("RewardInfo", prizeMenu.transform, typeof(RectTransform), typeof(RewardInfo)).GetComponent<RewardInfo>();
        GameObject background = Hidden("Background", reward.transform, typeof(CanvasGroup));
        Set(reward, "background", background.GetComponent<CanvasGroup>());
        Set(reward, "bgImage", Hidden("BackgroundImage", background.transform));
        Set(reward, "particles", new[] { Hidden("Sparkle 1", reward.transform), Hidden("Sparkle 2", reward.transform) });
        Set(reward, "coinReward", Hidden("CoinReward", reward.transform));
        Set(reward, "shipReward", Hidden("ShipReward", reward.transform));
        Set(reward, "worldReward", Hidden("WorldReward", reward.transform));
        // Keys hold x at 0.5 from 0.2 to 0.8 and end at 1; backgroundFade rises to 1 by 0.2 and
        // falls back to 0 at 1.
        Set(reward, "xPositionOverTime", Curve(0, 0, 0.2f, 0.5f, 0.8f, 0.5f, 1, 1));
        Set(reward, "backgroundFade", Curve(0, 0, 0.2f, 1, 0.8f, 1, 1, 0));
        Set(reward, "duration", 2f);

        // The AudioSource, PrizeMachine and PrizeWonAnimation share one object, and the machine's
        // audioSource field points at that AudioSource.
        GameObject machineObject = Make("PrizeMachine", prizeMenu.transform, typeof(AudioSource), typeof(PrizeMachine), typeof(PrizeWonAnimation));
        PrizeMachine machine = machineObject.GetComponent<PrizeMachine>();
        Set(machine, "selectedCurveOverTime", Curve(0, 0.03f, 1, 1));
        // Both keys are 0, so this curve stays flat at zero.
        Set(machine, "snapCurve", Curve(0, 0, 1, 0));
        Set(machine, "prizeMachineClip", new AudioClip("Click"));
        Set(machine, "prizeItemPrefab", tile);
        Set(machine, "content", Make("Content", machineObject.transform, typeof(RectTransform)));
        Set(machine, "randomPrizeSupplier", supplier);
        Set(machine, "audioSource", machineObject.GetComponent<AudioSource>());
        PrizeWonAnimation won = machineObject.GetComponent<PrizeWonAnimation>();
        Set(won, "scaleFrequency", 1f);
        AnimationCurve pulse = Curve(0, 0, 0.5f, 1, 1, 0);
        // The curve goes 0 to 1 and back over one unit of time, and Loop repeats it past time 1.
        pulse.postWrapMode = WrapMode.Loop;
        Set(won, "scaleCurve", pulse);
        Set(won, "maxScale", new Vector3(1.2f, 1.2f, 1.2f));
        Set(won, "minScale", Vector3.one);
        // Program finds SpinButton by this name and invokes it.
        Button("SpinButton", prizeMenu.transform, machine.StartPrizeMachine);
        return scene.gameObject;
    }

    /// <summary>
    /// A stretch of level: a FallingPillar, a MovingBlock and a MoverDistanceBased along z, and
    /// the player at z 0.
    /// </summary>
    public static GameObject Level()
    {
        Transform scene = NewScene().transform;
        GameObject player = Make("Player", scene);
        // This is the only scene that passes a player, so GameManager.Player is set here.
        Menus(scene, player.transform);

        // The obstacles stand at z 30, 60 and 90 along the player's path.
        FallingPillar pillar = Obstacle<FallingPillar>("FallingPillar", scene, 30);
        pillar.motionCurve = Curve(0, 0, 1, 1);
        pillar.Zoffset = 20;
        pillar.Direction = Directions.left;
        pillar.DegreesToRotate = 90;

        MovingBlock block = Obstacle<MovingBlock>("MovingBlock", scene, 60);
        block.Direction = Directions.forward;
        block.speed = 90;
        block.repeat = true;

        MoverDistanceBased mover = Obstacle<MoverDistanceBased>("MoverDistanceBased", scene, 90);
        mover.motionCurve = Curve(0, 0, 1, 1);
        mover.distance = new Vector3(0, 3, 0);
        mover.Zoffset = 20;
        return scene.gameObject;
    }

    /// <summary>
    /// An obstacle at z with a 1 x 4 x 1 collider child standing on the ground.
    /// </summary>
    public static T Obstacle<T>(string name, Transform parent, float z) where T : Component
    {
        T obstacle = Add<T>(name, parent);
        // The obstacle itself stays at ground height; only the Body child is raised.
        obstacle.transform.localPosition = new Vector3(0, 0, z);
        BoxCollider body = Add<BoxCollider>("Body", obstacle.transform);
        // A centre at y 2 with height 4 puts the collider's bottom at y 0 and its top at y 4.
        body.transform.localPosition = new Vector3(0, 2, 0);
        body.size = new Vector3(1, 4, 1);
        return obstacle;
    }
}
