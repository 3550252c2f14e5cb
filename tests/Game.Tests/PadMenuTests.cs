/*
 * Builds an inactive scene holding five button menus (Main, Restart, Pause, Store and World, at
 * indices 0 to 4) and one pad object carrying controller, wrapper and highlight components, then
 * activates it. The tests check how joystick input moves the pad's selection index through the
 * shown menu and clicks the chosen button. Every button logs its name to a shared list when
 * clicked. Each button also has a hidden "Highlight" child whose active state shows the current
 * selection. Helpers press and release joystick keys over engine steps, simulate a pad connecting
 * and switch the visible menu.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PadMenuTests : EngineTest
{
    /// <summary>
    /// Each button's click listener appends its name here, so tests compare the exact click order,
    /// such as "PauseButton" then "Pause0".
    /// </summary>
    readonly List<string> clicks = new List<string>();
    readonly GameObject[] menus = new GameObject[5];
    /// <summary>
    /// items[m] holds the buttons of menus[m] in creation order, and this is the order that
    /// IntSelect indexes.
    /// </summary>
    readonly GameObject[][] items = new GameObject[5][];
    readonly PadHighlight pad;
    readonly ScrollRect scroll;
    readonly GameObject pauseButton;

    public PadMenuTests()
    {
        // The scene stays inactive until Activate at the end of the constructor, so the components
        // do not start until every reference below is wired.
        Transform scene = new GameObject("Scene").transform;
        scene.gameObject.SetActive(false);
        Scenes.Make("GameManager", scene, typeof(GameManager));
        Scenes.Add<BuyButtonsVisual>("BuyButtons", scene);
        string[] names = { "Main", "Restart", "Pause", "Store", "World" };
        // Button counts per menu, in the same order as names; the Store menu's eight items let the
        // store test walk past the visible rows.
        int[] counts = { 5, 2, 4, 8, 5 };
        for (int m = 0; m < 5; m++)
        {
            menus[m] = Scenes.Make(names[m], scene);
            menus[m].SetActive(m == 0);
            items[m] = new GameObject[counts[m]];
            for (int i = 0; i < counts[m]; i++)
            {
                // Only Store buttons are tagged StoreItem; all other buttons are left Untagged.
                items[m][i] = Item(names[m] + i, menus[m].transform, m == 3 ? "StoreItem" : "Untagged");
            }
        }
        // Main and Pause both get music and sound toggles at positions 2 and 3. Each toggle has an
        // active "On" child and a hidden "Off" child, which the confirm test checks swap.
        foreach (GameObject[] menu in new[] { items[0], items[2] })
        {
            menu[2].tag = "MusicToggle";
            menu[3].tag = "SoundToggle";
            foreach (GameObject toggle in new[] { menu[2], menu[3] })
            {
                GUIButtonPressedOptions options = toggle.AddComponent<GUIButtonPressedOptions>();
                options.normalState = new[] { Scenes.Make("On", toggle.transform) };
                options.turnOffState = new[] { Scenes.Hidden("Off", toggle.transform) };
            }
        }
        scroll = Scenes.Add<ScrollRect>("ScrollPanel", menus[3].transform);
        scroll.tag = "ScrollPanel";
        // Only World items 1 and 3 carry a world interaction, with world IDs 1 and 2; item 0 and
        // items 2 and 4 are plain buttons.
        items[4][1].AddComponent<WorldItemInteraction>().worldID = 1;
        items[4][3].AddComponent<WorldItemInteraction>().worldID = 2;
        pauseButton = Item("PauseButton", scene, "Untagged");
        // Clicking the pause button both logs "PauseButton" through Item and shows menu 2, which
        // imitates pausing from gameplay.
        pauseButton.GetComponent<Button>().onClick.AddListener(() => Show(2));

        GameObject padObject = Scenes.Make("Pad", scene, typeof(PadController), typeof(PadWrapper), typeof(PadHighlight));
        padObject.GetComponent<PadWrapper>().Menus = menus;
        pad = padObject.GetComponent<PadHighlight>();
        pad.pw = padObject.GetComponent<PadWrapper>();
        pad.pc = padObject.GetComponent<PadController>();
        // The start button is the first Main item, so it is the same object as MainMenu[0].
        pad.StartButton = new[] { items[0][0] };
        pad.MainMenu = items[0];
        pad.RestartMenu = items[1];
        pad.PauseMenu = items[2];
        pad.StoreMenu = items[3];
        pad.WorldMenu = items[4];
        pad.PauseButton = pauseButton;
        Activate(scene.gameObject);
    }

    GameObject Item(string name, Transform parent, string tag)
    {
        GameObject item = Scenes.Make(name, parent, typeof(Button));
        item.tag = tag;
        // The highlight starts hidden, so it shows only once the pad selects the item.
        Scenes.Hidden("Highlight", item.transform).tag = "Highlight";
        // The lambda captures this call's name, so each button logs its own name, for example
        // "Main1".
        item.GetComponent<Button>().onClick.AddListener(() => clicks.Add(name));
        return item;
    }

    /// <summary>
    /// Passing -1, or any index outside 0 to 4, hides every menu; tests use this to stand for being
    /// in gameplay.
    /// </summary>
    void Show(int menu)
    {
        for (int m = 0; m < 5; m++)
        {
            menus[m].SetActive(m == menu);
        }
    }

    static void Press(ControllerButtons button)
    {
        // The key is found by offsetting JoystickButton0 by the enum value, so each
        // ControllerButtons value maps to one joystick button. The key is held for one 0.1 s step
        // and released for the next, so the press and the release land in separate frames.
        Input.SetKey(KeyCode.JoystickButton0 + (int)button, true);
        EngineHost.Step(0.1f);
        Input.SetKey(KeyCode.JoystickButton0 + (int)button, false);
        EngineHost.Step(0.1f);
    }

    static void Connect()
    {
        // Naming a joystick is what makes the pad count as connected; the single step lets the
        // highlight appear.
        Input.SetJoystickNames("Pad");
        EngineHost.Step(0.1f);
    }

    bool Lit(GameObject item)
    {
        return item.transform.Find("Highlight").gameObject.activeSelf;
    }

    [Fact]
    public void PadHighlightsMovesAndConfirmsOnlyOnceAPadIsThere()
    {
        // Before a pad is connected, A and LEFT change nothing: there are no clicks, the index
        // stays 0 and no highlight shows.
        Press(ControllerButtons.A);
        Press(ControllerButtons.LEFT);
        Assert.Empty(clicks);
        Assert.Equal(0, pad.IntSelect);
        Assert.False(Lit(items[0][0]));

        Connect();
        Assert.True(Lit(items[0][0]));
        // LEFT moves the index forward, from 0 to 1, and moves the highlight with it.
        Press(ControllerButtons.LEFT);
        Assert.Equal(1, pad.IntSelect);
        Assert.True(Lit(items[0][1]));
        Assert.False(Lit(items[0][0]));
        Press(ControllerButtons.A);
        Assert.Equal(new[] { "Main1" }, clicks);
    }

    [Fact]
    public void MovesStopAtTheEndsAndTheStickWaitsBetweenSteps()
    {
        Connect();
        // RIGHT at index 0 and six LEFTs across the five Main items both stop at the ends, at 0
        // and at 4, without wrapping.
        Press(ControllerButtons.RIGHT);
        Assert.Equal(0, pad.IntSelect);
        for (int i = 0; i < 6; i++)
        {
            Press(ControllerButtons.LEFT);
        }
        Assert.Equal(4, pad.IntSelect);

        // A stick held at 0.8 moves one step in 0.2 s (4 to 3), but only one more step in the next
        // 0.4 s (to 2). So the stick repeats only after a delay, and a positive X moves the index
        // down.
        Input.SetAxis("LEFTX", 0.8f);
        EngineHost.Run(0.2f, 0.1f);
        Assert.Equal(3, pad.IntSelect);
        EngineHost.Run(0.4f, 0.1f);
        Assert.Equal(2, pad.IntSelect);

        Input.SetAxis("LEFTX", 0f);
        EngineHost.Run(1f, 0.1f);
        // A held LEFT key also repeats on a delay: 0.5 s takes the index from 2 to 3, and another
        // 0.5 s takes it to 4.
        Input.SetKey(KeyCode.JoystickButton0 + (int)ControllerButtons.LEFT, true);
        EngineHost.Run(0.5f, 0.1f);
        Assert.Equal(3, pad.IntSelect);
        EngineHost.Run(0.5f, 0.1f);
        Assert.Equal(4, pad.IntSelect);
    }

    [Fact]
    public void ConfirmPausesInGameAndFlipsTheToggles()
    {
        Connect();
        // With no menu shown, A clicks the pause button. The second A clicks Pause0, so selection
        // starts at index 0 in the newly shown Pause menu.
        Show(-1);
        Press(ControllerButtons.A);
        Assert.Equal(new[] { "PauseButton" }, clicks);
        Assert.True(menus[2].activeSelf);
        Press(ControllerButtons.A);
        Assert.Equal(new[] { "PauseButton", "Pause0" }, clicks);

        Show(0);
        EngineHost.Run(0.6f, 0.1f);
        // Two LEFTs reach the music toggle at index 2. The first A sets MusicVolume to 1, and the
        // second A sets it to 0 and swaps the On and Off children.
        Press(ControllerButtons.LEFT);
        Press(ControllerButtons.LEFT);
        Press(ControllerButtons.A);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume"));
        Press(ControllerButtons.A);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume"));
        Assert.False(items[0][2].transform.Find("On").gameObject.activeSelf);
        Assert.True(items[0][2].transform.Find("Off").gameObject.activeSelf);
        Press(ControllerButtons.LEFT);
        Press(ControllerButtons.A);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundVolume"));
        Assert.True(items[0][3].transform.Find("On").gameObject.activeSelf);
    }

    [Fact]
    public void StoreScrollsWithTheCursorAndWraps()
    {
        Connect();
        Show(3);
        // Expected scroll positions after each DOWN moves the index to 1 through 7: 0.5 for
        // indices 1 to 4, 0 for 5 and 6, and 1 for 7.
        float[] expected = { 0.5f, 0.5f, 0.5f, 0.5f, 0f, 0f, 1f };
        for (int i = 0; i < 7; i++)
        {
            Press(ControllerButtons.DOWN);
            Assert.Equal(i + 1, pad.IntSelect);
            Assert.Equal(expected[i], scroll.verticalNormalizedPosition);
        }
        Assert.True(Lit(items[3][7]));
        Press(ControllerButtons.UP);
        Assert.Equal(6, pad.IntSelect);
        Assert.Equal(0f, scroll.verticalNormalizedPosition);
        // UP and DOWN wrap in the store: DOWN from 7 goes to 0, and UP from 0 goes back to 7.
        Press(ControllerButtons.DOWN);
        Press(ControllerButtons.DOWN);
        Assert.Equal(0, pad.IntSelect);
        Press(ControllerButtons.UP);
        Assert.Equal(7, pad.IntSelect);

        // Six RIGHTs take 7 down to 1, and two LEFTs bring it to 3 with the scroll at 1. The next
        // LEFT reaches index 4 with the scroll at 0, where DOWN had given 0.5. So the scroll
        // depends on the move as well as on the index.
        for (int i = 0; i < 6; i++)
        {
            Press(ControllerButtons.RIGHT);
        }
        Press(ControllerButtons.LEFT);
        Press(ControllerButtons.LEFT);
        Assert.Equal(3, pad.IntSelect);
        Assert.Equal(1f, scroll.verticalNormalizedPosition);
        Press(ControllerButtons.LEFT);
        Assert.Equal(0f, scroll.verticalNormalizedPosition);
    }

    [Fact]
    public void WorldMenuMovesFollowTheBuyButtonAndTheShownWorld()
    {
        Connect();
        Show(4);
        // Item 2 is hidden and world 1 is shown. Here LEFT from 0 goes to 3 and RIGHT returns to
        // 0.
        items[4][2].SetActive(false);
        items[4][1].GetComponent<WorldItemInteraction>().OnClick();
        Press(ControllerButtons.LEFT);
        Assert.Equal(3, pad.IntSelect);
        Press(ControllerButtons.RIGHT);
        Assert.Equal(0, pad.IntSelect);

        // Showing world 2, which is not bought, changes the moves: LEFT then RIGHT ends at 3, DOWN
        // goes to 4 and UP goes to 1.
        items[4][3].GetComponent<WorldItemInteraction>().OnClick();
        Assert.False(Find<BuyButtonsVisual>().actualWorldItemInfo.isBought);
        Press(ControllerButtons.LEFT);
        Press(ControllerButtons.RIGHT);
        Assert.Equal(3, pad.IntSelect);
        Press(ControllerButtons.DOWN);
        Assert.Equal(4, pad.IntSelect);
        Press(ControllerButtons.UP);
        Assert.Equal(1, pad.IntSelect);

        // Once item 2 is visible again, DOWN from 1 lands on it and LEFT goes to 3.
        items[4][2].SetActive(true);
        Press(ControllerButtons.DOWN);
        Assert.Equal(2, pad.IntSelect);
        Press(ControllerButtons.LEFT);
        Assert.Equal(3, pad.IntSelect);
    }

    [Fact]
    public void PadButtonClickDoesItsTaskOnARelease()
    {
        GameObject start = Item("Start", pad.transform, "Untagged");
        PadButtonClick[] tasks = new PadButtonClick[3];
        PadButtonClick.taskEnum[] kinds = { PadButtonClick.taskEnum.start, PadButtonClick.taskEnum.pause, PadButtonClick.taskEnum.toggleMusic };
        for (int i = 0; i < 3; i++)
        {
            // The start task goes on the new Start button. The pause and music tasks go on the
            // pause button, bound to ControllerButtons.X, X+1 and X+2 in enum order.
            tasks[i] = (i == 0 ? start : pauseButton).AddComponent<PadButtonClick>();
            tasks[i].task = kinds[i];
            tasks[i].button = ControllerButtons.X + i;
            tasks[i].padC = pad.pc;
            tasks[i].pw = pad.pw;
        }
        EngineHost.Run(0.6f, 0.1f);
        // Two X presses and one X+1 press while Main is shown log only one "Start" click.
        Press(ControllerButtons.X);
        Press(ControllerButtons.X);
        Press(ControllerButtons.Y);
        Assert.Equal(new[] { "Start" }, clicks);

        EngineHost.Run(0.6f, 0.1f);
        Show(-1);
        // In gameplay, X logs nothing, Y clicks the pause button and LEFT sets MusicVolume to 1.
        Press(ControllerButtons.X);
        Press(ControllerButtons.Y);
        Assert.Equal(new[] { "Start", "PauseButton" }, clicks);
        Press(ControllerButtons.LEFT);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume"));
    }
}
