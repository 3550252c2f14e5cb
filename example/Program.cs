/*
 * Runs one of three scenes picked by the first argument, steps the engine in fixed frames and
 * prints the game's log followed by a closing state line. Each run builds its scene through
 * Scenes, still inactive, and then activates the root so the components' Awake and Start run. Only
 * after activation does GameManager.MenuSystem hold the scene's menu system, so every Open call
 * comes after SetActive. The start run can press the EULA accept button. The prize run presses
 * spin and steps until the prize menu has closed. The level run moves the player by hand and
 * samples the obstacles.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays the host's part for one scene of the game and prints the game's log and a last
/// line of state. Usage: start [accept] | prize [seed] | level
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame; every Run and Step call here uses it, and the level run also
    /// scales the player's advance by it.
    /// </summary>
    const float Frame = 0.1f;

    public static int Main(string[] args)
    {
        // With no arguments the start scene runs without accepting the EULA.
        string scene = args.Length > 0 ? args[0] : "start";
        switch (scene)
        {
            case "start":
                RunStart(args.Length > 1 && args[1] == "accept");
                return 0;
            case "prize":
                // A given seed makes the spin repeatable, while the tick count differs between
                // runs; int.Parse throws on text that is not a number.
                RunPrize(args.Length > 1 ? int.Parse(args[1]) : Environment.TickCount);
                return 0;
            case "level":
                RunLevel();
                return 0;
            default:
                Console.Error.WriteLine("usage: start [accept] | prize [seed] | level");
                // An unknown scene name is the only case that returns non-zero.
                return 2;
        }
    }

    static void RunStart(bool accept)
    {
        // Set before the scene is built and activated, so any component that reads it in Awake or
        // Start sees a debug build.
        Debug.isDebugBuild = true;
        GameObject scene = Scenes.Start();
        // Activation runs GameManager.Awake, which fills GameManager.MenuSystem, so this must come
        // before the next line.
        scene.SetActive(true);
        GameManager.MenuSystem.Open(scene.transform.Find("MainMenu").gameObject);
        EngineHost.Run(0.5f, Frame);
        Transform eulaHolder = scene.transform.Find("EULA").Find("EULAHolder");
        Console.WriteLine("EULA shown: " + eulaHolder.gameObject.activeSelf);
        if (accept)
        {
            // Invoking onClick calls the listener that Scenes.Start wired, the same as a tap
            // would.
            eulaHolder.Find("AcceptButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            EngineHost.Run(0.5f, Frame);
        }
        // Reads the result from several places at once: the holder's active flag, the stored
        // acceptance, social sign-in, the ad agent and the rating prompt's holder.
        Console.WriteLine("state: EULA shown " + eulaHolder.gameObject.activeSelf
            + ", EULA_ACCEPTATION " + PlayerPrefs.GetInt("EULA_ACCEPTATION")
            + ", signed in " + Social.localUser.authenticated
            + ", interstitial ready " + IronSource.Agent.isInterstitialReady()
            + ", rate prompt shown " + scene.transform.Find("RateMeLikeMe").Find("RateHolder").gameObject.activeSelf);
    }

    static void RunPrize(int seed)
    {
        // Seeded before the scene exists, so every later draw from UnityEngine.Random follows from
        // the seed.
        UnityEngine.Random.InitState(seed);
        GameObject scene = Scenes.Prize();
        scene.SetActive(true);
        GameObject mainMenu = scene.transform.Find("MainMenu").gameObject;
        GameObject prizeMenu = scene.transform.Find("PrizeMenu").gameObject;
        GameManager.MenuSystem.Open(mainMenu);
        // One frame lets the newly active scene run Start before purchases are read.
        EngineHost.Step(Frame);
        string before = Bought();
        // Open hides the main menu and pushes the prize menu on top of it.
        GameManager.MenuSystem.Open(prizeMenu);
        EngineHost.Step(Frame);
        prizeMenu.transform.Find("SpinButton").GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        Console.WriteLine("spin, seed " + seed + "; before: " + before);
        // Stops once the main menu is back and the prize menu is hidden; 200 frames cap the wait
        // at 20 s of game time.
        for (int frame = 0; frame < 200 && !(mainMenu.activeSelf && !prizeMenu.activeSelf); frame++)
        {
            EngineHost.Step(Frame);
        }
        Console.WriteLine("state: after " + Bought() + "; main menu showing " + mainMenu.activeSelf
            + ", prize menu showing " + prizeMenu.activeSelf + ", time " + Time.time.ToString("F1") + " s");
    }

    static string Bought()
    {
        // Gives credits, then the types of bought ships and the IDs of bought worlds, separated by
        // spaces, all read from the statics that GameManager.Awake filled.
        return "credits " + GameManager.TotalCredits
            + ", ships " + string.Join(" ", GameManager.ShipsInfo.shipItemInfoList.FindAll(x => x.isBought).ConvertAll(x => x.type.ToString()))
            + ", worlds " + string.Join(" ", GameManager.WorldsInfo.worldItemInfoList.FindAll(x => x.isBought).ConvertAll(x => x.worldID.ToString()));
    }

    static void RunLevel()
    {
        GameObject scene = Scenes.Level();
        scene.SetActive(true);
        // Set by hand, since nothing in this scene moves the state away from Menu.
        GameManager.CurrentState = GameManager.GameState.Playing;
        Transform player = scene.transform.Find("Player");
        for (int frame = 1; frame <= 100; frame++)
        {
            // 12 units per second makes 1.2 per 0.1 s frame, so z reaches 120 after 100 frames,
            // passing the obstacles at 30, 60 and 90.
            player.position += new Vector3(0, 0, 12 * Frame);
            EngineHost.Step(Frame);
            // Every fifth frame is each 0.5 s of game time, which gives twenty lines.
            if (frame % 5 == 0)
            {
                Console.WriteLine("t " + Time.time.ToString("F1") + " player z " + player.position.z.ToString("F1")
                    + " | " + Pose(scene, "FallingPillar") + " | " + Pose(scene, "MovingBlock") + " | " + Pose(scene, "MoverDistanceBased"));
            }
        }
        Console.WriteLine("state: player at z " + player.position.z.ToString("F1") + ", game state " + GameManager.CurrentState);
    }

    static string Pose(GameObject scene, string name)
    {
        // Find returns null for an unknown name, and the next line would then throw.
        Transform obstacle = scene.transform.Find(name);
        return name + " " + obstacle.position + " " + obstacle.eulerAngles;
    }
}
