/*
 * Moves a highlight across five gamepad-driven menus and presses the highlighted button. The menu
 * arrays pair with the entries of pw.Menus: 0 is MainMenu, 1 RestartMenu, 2 PauseMenu, 3 StoreMenu
 * and 4 WorldMenu. On each frame with at least one pad, Update first takes Selected from the open
 * menu's array at IntSelect and turns on its children tagged "Highlight". It then handles the
 * accept button, then d-pad and stick directions. The direction handlers only change IntSelect,
 * and in the store they also scroll ScrollList, so a move shows on the next frame. Timed Invoke
 * calls later clear the d-pad lock, the stick lock and the index, so these fields carry state from
 * frame to frame.
 */
using UnityEngine;

public class PadHighlight : MonoBehaviour
{
    public PadWrapper pw;

    public PadController pc;

    /// <summary>
    /// Only the first entry is read, as the starting Selected when the main menu is showing.
    /// </summary>
    public GameObject[] StartButton;

    public GameObject[] MainMenu;

    public GameObject[] RestartMenu;

    public GameObject[] PauseMenu;

    public GameObject[] StoreMenu;

    public GameObject[] WorldMenu;

    /// <summary>
    /// Its onClick is invoked when accept is released while no menu is open.
    /// </summary>
    public GameObject PauseButton;

    /// <summary>
    /// Only its ScrollRect's verticalNormalizedPosition is changed, where 1 is the top and 0 the
    /// bottom.
    /// </summary>
    private GameObject ScrollList;

    /// <summary>
    /// Releasing this button, or JoystickButton0, runs HandleAccept.
    /// </summary>
    public ControllerButtons button;
    
    /// <summary>
    /// Its children are walked before it is replaced, so it must not be null once a menu is open;
    /// SetStartButton seeds it from StartButton[0] when the main menu shows on the first call.
    /// </summary>
    [System.NonSerialized]
    public GameObject Selected;

    /// <summary>
    /// Shared by all menus; for every menu but the main one it must stay inside the open array's
    /// bounds, as only SelectMM wraps it.
    /// </summary>
    [System.NonSerialized]
    public int IntSelect;

    /// <summary>
    /// The index before the last move; HandleUp reads it to choose the scroll position when leaving
    /// the last store entry.
    /// </summary>
    private int EarlierSelect;

    /// <summary>
    /// Cleared for 0.6 s after each d-pad step, so a held direction does not move on every frame.
    /// </summary>
    private bool InputEnabled = true;

    /// <summary>
    /// True until the first PrequesitesAndHighlight call, which seeds Selected once.
    /// </summary>
    private bool StartSelected = true;

    /// <summary>
    /// Recomputed every frame: true only when none of the five menus is active.
    /// </summary>
    private bool inGame;

    /// <summary>
    /// Cleared by the accept that presses PauseButton, so that press does not also click the pause
    /// menu's highlighted item; the next accept sets it again.
    /// </summary>
    private bool goBack = true;

    /// <summary>
    /// Cleared for 0.3 s after each stick step, giving the stick its own repeat spacing.
    /// </summary>
    private bool analogEnable = true;

    /// <summary>
    /// Replaced in Awake by the first BuyButtonsVisual found; HandleRight reads its
    /// actualWorldItemInfo.isBought.
    /// </summary>
    public BuyButtonsVisual ButtonHelper;

    private void Awake()
    {
        ScrollList = GameObject.FindGameObjectWithTag("ScrollPanel");
        ButtonHelper = FindObjectOfType<BuyButtonsVisual>();
    }

    /// <summary>
    /// Reached only through Invoke by its name string, 0.3 s after a stick step, so a rename must
    /// also change those strings.
    /// </summary>
    private void EnableAnalog()
    {
        analogEnable = true; 
    }

    /// <summary>
    /// Hides the highlight on the old Selected, takes the entry at IntSelect from the open menu's
    /// array and shows its highlight. If several menus are active at once, the last one checked
    /// wins, in the order main, pause, restart, store, world. The main menu goes through SelectMM,
    /// which wraps an index past its end back to 0.
    /// </summary>
    private void PrequesitesAndHighlight()
    {
        if (StartSelected == true)
        {
            SetStartButton();
        }

        if (pw.Menus[0].activeSelf == true)
        {
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(false);
                }
            }
            SelectMM();
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        if (pw.Menus[2].activeSelf == true)
        {
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(false);
                }
            }
            Selected = PauseMenu[IntSelect];
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        if (pw.Menus[1].activeSelf == true)
        {
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(false);
                }
            }
            Selected = RestartMenu[IntSelect];
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        if (pw.Menus[3].activeSelf == true)
        {
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(false);
                }
            }
            // Looked up again here because FindGameObjectWithTag only finds active objects, so a
            // store panel that becomes active after Awake is still found.
            ScrollList = GameObject.FindGameObjectWithTag("ScrollPanel");
            Selected = StoreMenu[IntSelect];
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        if (pw.Menus[4].activeSelf == true)
        {
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(false);
                }
            }
            Selected = WorldMenu[IntSelect];
            foreach (Transform child in Selected.transform)
            {
                if (child.tag == "Highlight")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        if (pw.Menus[0].activeSelf == true || pw.Menus[2].activeSelf == true || pw.Menus[1].activeSelf == true || pw.Menus[3].activeSelf == true || pw.Menus[4].activeSelf == true)
        {
            inGame = false;
        }
        else
        {
            inGame = true;
        }
    }

    /// <summary>
    /// With no menu open, the first accept presses PauseButton. Otherwise it clears inGame and sets
    /// goBack again, then clicks the highlighted button of each open menu. Selected is the object
    /// chosen at the start of this frame, so the tag checks below test the item just pressed.
    /// </summary>
    private void HandleAccept()
    {
        if (inGame == true && goBack == true)
        {
            PauseButton.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
            goBack = false;
        }
        else
        {
            ResetInGameStatus();
            CanGoBack();
        }
        
        if (pw.Menus[0].activeSelf == true)
        {
            MainMenu[IntSelect].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        if (pw.Menus[1].activeSelf == true)
        {
            RestartMenu[IntSelect].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        // goBack is false here only when this same call has just pressed PauseButton, so that
        // press cannot fall through to the pause menu's item.
        if (pw.Menus[2].activeSelf == true && goBack == true)
        {
            PauseMenu[IntSelect].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        if(pw.Menus[3].activeSelf == true)
        {
            StoreMenu[IntSelect].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        if (pw.Menus[4].activeSelf == true)
        {
            WorldMenu[IntSelect].GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
        }

        // Half a second later the index returns to its default, the last store entry or else 0,
        // after an ordinary button. Toggles, store items and world-menu buttons keep their place,
        // except WorldMenu[3], which is reset too.
        if(Selected.tag != "MusicToggle" && Selected.tag != "SoundToggle" && Selected.tag != "StoreItem" && pw.Menus[4].activeSelf != true)
        {
            Invoke("ResetStatus", 0.5f);
        }

        else if(Selected == WorldMenu[3])
        {
            Invoke("ResetStatus", 0.5f);
        }

        // Flips the stored value between 1 and 0 and shows the matching state on the toggle at
        // index 2 of the main or pause menu. A missing key reads as 0 from PlayerPrefs, so the
        // first press writes 1.
        if (Selected.tag == "MusicToggle")
        {
            if (PlayerPrefs.GetInt("MusicVolume") == 1)
            {
                if (pw.Menus[0].activeSelf == true)
                {
                    MainMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[2].GetComponent<GUIButtonPressedOptions>().turnOffState, true);
                    MainMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[2].GetComponent<GUIButtonPressedOptions>().normalState, false);
                }
                else if (pw.Menus[2].activeSelf == true)
                {
                    PauseMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[2].GetComponent<GUIButtonPressedOptions>().turnOffState, true);
                    PauseMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[2].GetComponent<GUIButtonPressedOptions>().normalState, false);
                }
                PlayerPrefs.SetInt("MusicVolume", 0);
            }
            else
            {
                if (pw.Menus[0].activeSelf == true)
                {
                    MainMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[2].GetComponent<GUIButtonPressedOptions>().normalState, true);
                    MainMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[2].GetComponent<GUIButtonPressedOptions>().turnOffState, false);
                }
                else if (pw.Menus[2].activeSelf == true)
                {
                    PauseMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[2].GetComponent<GUIButtonPressedOptions>().normalState, true);
                    PauseMenu[2].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[2].GetComponent<GUIButtonPressedOptions>().turnOffState, false);
                }
                PlayerPrefs.SetInt("MusicVolume", 1);
            }
        }
        // Works like the music toggle, with key SoundVolume and the toggle at index 3.
        if (Selected.tag == "SoundToggle")
        {
            if (PlayerPrefs.GetInt("SoundVolume") == 1)
            {
                if (pw.Menus[0].activeSelf == true)
                {
                    MainMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[3].GetComponent<GUIButtonPressedOptions>().turnOffState, true);
                    MainMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[3].GetComponent<GUIButtonPressedOptions>().normalState, false);
                }
                else if (pw.Menus[2].activeSelf == true)
                {
                    PauseMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[3].GetComponent<GUIButtonPressedOptions>().turnOffState, true);
                    PauseMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[3].GetComponent<GUIButtonPressedOptions>().normalState, false);
                }
                PlayerPrefs.SetInt("SoundVolume", 0);
            }
            else
            {
                if (pw.Menus[0].activeSelf == true)
                {
                    MainMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[3].GetComponent<GUIButtonPressedOptions>().normalState, true);
                    MainMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(MainMenu[3].GetComponent<GUIButtonPressedOptions>().turnOffState, false);
                }
                else if (pw.Menus[2].activeSelf == true)
                {
                    PauseMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[3].GetComponent<GUIButtonPressedOptions>().normalState, true);
                    PauseMenu[3].GetComponent<GUIButtonPressedOptions>().SetActiveObjectList(PauseMenu[3].GetComponent<GUIButtonPressedOptions>().turnOffState, false);
                }
                PlayerPrefs.SetInt("SoundVolume", 1);
            }
        }
    }

    /// <summary>
    /// Right steps to the previous index, so index 0 is a stop where nothing changes, in every menu
    /// including the world menu.
    /// </summary>
    private void HandleRight()
    {
        StartSelected = false;

        if (IntSelect == 0)
        {
        }
        else
        {
            EarlierSelect = IntSelect;
            // The world menu uses fixed jumps instead of steps. Nothing moves from WorldMenu[0] or
            // a StoreItem. With WorldMenu[2] active the target is 2, or 0 when WorldMenu[2] itself
            // is selected and the item is bought. From WorldMenu[3] with WorldMenu[2] hidden it is
            // 0 only if bought, and from any other entry it is 1.
            if (pw.Menus[4].activeSelf == true)
            {
                if (Selected != WorldMenu[0])
                {
                    if (Selected.tag != "StoreItem")
                    {
                        
                        if(WorldMenu[2].activeSelf == true)
                        {
                            IntSelect = 2;
                        }
                        else if(Selected== WorldMenu[3] || Selected == WorldMenu[2])
                        {
                            if (ButtonHelper.actualWorldItemInfo.isBought == true)
                            {
                                IntSelect = 0;
                            }
                        }
                        else
                        {
                            IntSelect = 1;
                        }
                        if (Selected == WorldMenu[2] && ButtonHelper.actualWorldItemInfo.isBought == true)
                        {
                            IntSelect = 0;
                        }

                    }
                }
            }
            else
            {
                // In the store the scroll follows the new index: above 2 and not the last entry
                // scrolls to the bottom, below 2 to the top, and exactly 2 stays. With 8 entries,
                // going from 4 to 3 scrolls to the bottom and from 2 to 1 to the top.
                IntSelect = IntSelect - 1;
                InputEnabled = false;
                Invoke("ResetInput", 0.6f);
                if (pw.Menus[3].activeSelf == true)
                {
                    if (IntSelect > 2 && IntSelect != StoreMenu.Length - 1)
                    {
                        Canvas.ForceUpdateCanvases();
                        ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 0.0f;
                        Canvas.ForceUpdateCanvases();
                    }
                    else if (IntSelect < 2)
                    {
                        Canvas.ForceUpdateCanvases();
                        ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1.0f;
                        Canvas.ForceUpdateCanvases();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Called only while the store or world menu is open. In the world menu the target is set
    /// first: 2 when WorldMenu[2] is active, otherwise 4, or 2 again below when the selection is a
    /// StoreItem.
    /// </summary>
    private void HandleDown()
    {
        if (pw.Menus[4].activeSelf == true)
        {
            if(WorldMenu[2].activeSelf == true)
            {
                IntSelect = 2;
            }
            else
            {
                IntSelect = 4;
            }
        }

        StartSelected = false;
        
        // Wraps from the last entry to 0; the check uses StoreMenu's length whichever menu is
        // open.
        if (IntSelect == StoreMenu.Length-1)
        {
            EarlierSelect = IntSelect;
            IntSelect = 0;
        }
        else
        {
            // EarlierSelect is only updated when it is already nonzero, so a 0 here stays until
            // another handler writes it.
            if(EarlierSelect != 0)
            {
                EarlierSelect = IntSelect;
            }
            if (pw.Menus[4].activeSelf == true)
            {
                if (Selected.tag == "StoreItem") 
                {
                    IntSelect = 2;
                }
            }
            else
            {
                IntSelect = IntSelect + 1;
                InputEnabled = false;
                Invoke("ResetInput", 0.6f);
                // Scroll after the step, with 8 entries: landing on 1 to 4 gives the middle (0.5),
                // 5 or 6 the bottom (0.0), and 7, the last, the top (1.0).
                if (pw.Menus[3].activeSelf == true)
                {
                    if (IntSelect < StoreMenu.Length - 3 && IntSelect != StoreMenu.Length - 1)
                    {
                        Canvas.ForceUpdateCanvases();
                        ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 0.5f;
                        Canvas.ForceUpdateCanvases();
                    }
                    if (IntSelect == StoreMenu.Length - 1)
                    {
                        Canvas.ForceUpdateCanvases();
                        ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1.0f;
                        Canvas.ForceUpdateCanvases();
                        Debug.Log("test");
                    }
                    else if (IntSelect >= StoreMenu.Length - 3)
                    {
                        Canvas.ForceUpdateCanvases();
                        ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 0.0f;
                        Canvas.ForceUpdateCanvases();
                    }
                }
            }
        }
  
    }

    /// <summary>
    /// Up from index 0 wraps to the last store entry; in the world menu it always goes to 1;
    /// otherwise it steps back by one under the 0.6 s lock.
    /// </summary>
    private void HandleUp()
    { 
        StartSelected = false;

        if (pw.Menus[4].activeSelf != true && IntSelect== 0)
        {
            IntSelect = StoreMenu.Length - 1;
        }
        else if(pw.Menus[4].activeSelf == true)
        {
            IntSelect = 1;
        }
        else
        {
            EarlierSelect = IntSelect;
            IntSelect = IntSelect - 1;
            InputEnabled = false;
            Invoke("ResetInput", 0.6f);
            if (pw.Menus[3].activeSelf == true)
            {
                // With 8 entries, landing on 3 to 6 gives the middle, or the bottom when coming
                // from 7. Landing on 0 or 1 gives the top, and 2 leaves the scroll as it was.
                if (IntSelect > 2)
                {
                    Canvas.ForceUpdateCanvases();
                    ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 0.5f;
                    if (EarlierSelect == StoreMenu.Length - 1)
                    {
                        ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 0.0f;
                    }
                    Canvas.ForceUpdateCanvases();
                }
                else if (IntSelect <= 1)
                {
                    Canvas.ForceUpdateCanvases();
                    ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1.0f;
                    Canvas.ForceUpdateCanvases();
                }
            }
        }
    }

    /// <summary>
    /// Left steps to the next index and stops at the last entry of the main, pause, restart and
    /// store menus; it never wraps.
    /// </summary>
    private void HandleLeft()
    {
        StartSelected = false;
        
        if (pw.Menus[0].activeSelf == true)
        {
            if (IntSelect != MainMenu.Length-1)
            {
                EarlierSelect = IntSelect;
                IntSelect = IntSelect + 1;
                InputEnabled = false;
                Invoke("ResetInput", 0.6f);
            }
        }
        if (pw.Menus[2].activeSelf == true)
        {
            if (IntSelect != PauseMenu.Length - 1)
            {
                EarlierSelect = IntSelect;
                IntSelect = IntSelect + 1;
                InputEnabled = false;
                Invoke("ResetInput", 0.6f);
            }
        }

        if (pw.Menus[1].activeSelf == true)
        {
            if (IntSelect != RestartMenu.Length - 1)
            {
                EarlierSelect = IntSelect;
                IntSelect = IntSelect + 1;
                InputEnabled = false;
                Invoke("ResetInput", 0.6f);
            }
        }

        if (pw.Menus[3].activeSelf == true)
        {
            if (IntSelect != StoreMenu.Length - 1)
            {
                // Scroll is chosen from the index before the step: above 2 goes to the bottom, below
                // 2 to the top, and exactly 2 is left alone.
                if (IntSelect > 2 && IntSelect != StoreMenu.Length - 1)
                {
                    Canvas.ForceUpdateCanvases();
                    ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 0.0f;
                    Canvas.ForceUpdateCanvases();
                }
                else if (IntSelect < 2)
                {
                    Canvas.ForceUpdateCanvases();
                    ScrollList.GetComponent<UnityEngine.UI.ScrollRect>().verticalNormalizedPosition = 1.0f;
                    Canvas.ForceUpdateCanvases();
                }
                EarlierSelect = IntSelect;
                IntSelect = IntSelect + 1;
                InputEnabled = false;
                Invoke("ResetInput", 0.6f);
            }
        }
        
        // World-menu jumps: nothing moves from a StoreItem or WorldMenu[3], and from WorldMenu[2]
        // the target is always 3. From other entries it is 2 when WorldMenu[2] is active, 3 from
        // WorldMenu[0], and with WorldMenu[2] hidden nothing changes.
        if (pw.Menus[4].activeSelf == true)
        {
            if (Selected.tag != "StoreItem")
            {
                if (Selected != WorldMenu[3])
                {
                    if (WorldMenu[2].activeSelf == true)
                    {
                        IntSelect = 2;
                    }   
                    else if(Selected == WorldMenu[0])
                    {
                        IntSelect = 3;
                    }

                    if (Selected == WorldMenu[2])
                    {
                            IntSelect = 3;
                    }
                }

            }
        }

    }

    /// <summary>
    /// Each direction is read from the d-pad first, then from either stick pushed past half its
    /// range. D-pad steps need InputEnabled and an open menu. Stick steps only wait on the 0.3 s
    /// analogEnable lock, so a stick can change the index even with no menu open.
    /// </summary>
    private void HandleInput()
    {
        if (pc.isPressed(ControllerButtons.RIGHT) && InputEnabled && !inGame)
        {
            HandleRight();
        }
        else if (pc.getAnalog(ControllerAnalogs.RIGHTX) > 0.5f && analogEnable)
        {
            HandleRight();
            analogEnable = false;
            Invoke("EnableAnalog", 0.3f);
        }
        else if (pc.getAnalog(ControllerAnalogs.LEFTX) > 0.5f && analogEnable)
        {
            HandleRight();
            analogEnable = false;
            Invoke("EnableAnalog", 0.3f);
        }
        else if (!pc.isPressed(ControllerButtons.RIGHT) && !pc.isPressed(ControllerButtons.LEFT) && !pc.isPressed(ControllerButtons.UP) && !pc.isPressed(ControllerButtons.DOWN))
        {
            // Once no d-pad direction is held, InputEnabled comes back at once, so the lock only
            // spaces the steps of a held direction.
            ResetInput();
        }

        if (pc.isPressed(ControllerButtons.LEFT) && InputEnabled && !inGame)
        {
            HandleLeft();
        }
        else if (pc.getAnalog(ControllerAnalogs.RIGHTX) < -0.5f && analogEnable)
        {
            HandleLeft();
            analogEnable = false;
            Invoke("EnableAnalog", 0.3f);
        }
        else if (pc.getAnalog(ControllerAnalogs.LEFTX) < -0.5f && analogEnable)
        {
            HandleLeft();
            analogEnable = false;
            Invoke("EnableAnalog", 0.3f);
        }

        // Up and down are read only in the store and world menus; a positive Y value counts as
        // down and a negative one as up.
        if (pw.Menus[3].activeSelf == true)
        {
            if (pc.isPressed(ControllerButtons.DOWN) && InputEnabled && !inGame)
            {
                HandleDown();
            }
            else if (pc.getAnalog(ControllerAnalogs.LEFTY) > 0.5f && analogEnable)
            {
                HandleDown();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }
            else if (pc.getAnalog(ControllerAnalogs.RIGHTY) > 0.5f && analogEnable)
            {
                HandleDown();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }

            if (pc.isPressed(ControllerButtons.UP) && InputEnabled && !inGame)
            {
                HandleUp();
            }
            else if (pc.getAnalog(ControllerAnalogs.LEFTY) < -0.5f && analogEnable)
            {
                HandleUp();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }
            else if (pc.getAnalog(ControllerAnalogs.RIGHTY) < -0.5f && analogEnable)
            {
                HandleUp();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }
        }

        if (pw.Menus[4].activeSelf == true)
        {
            if (pc.isPressed(ControllerButtons.DOWN) && InputEnabled && !inGame)
            {
                HandleDown();
            }
            else if (pc.getAnalog(ControllerAnalogs.LEFTY) > 0.5f && analogEnable)
            {
                HandleDown();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }
            else if (pc.getAnalog(ControllerAnalogs.RIGHTY) > 0.5f && analogEnable)
            {
                HandleDown();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }

            if (pc.isPressed(ControllerButtons.UP) && InputEnabled && !inGame)
            {
                HandleUp();
            }
            else if (pc.getAnalog(ControllerAnalogs.LEFTY) < -0.5f && analogEnable)
            {
                HandleUp();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }
            else if (pc.getAnalog(ControllerAnalogs.RIGHTY) < -0.5f && analogEnable)
            {
                HandleUp();
                analogEnable = false;
                Invoke("EnableAnalog", 0.3f);
            }
        }
    }

    /// <summary>
    /// Runs through Invoke 0.5 s after an accept and uses whichever menu is open when it fires: the
    /// store goes back to its last entry, every other menu to 0.
    /// </summary>
    private void ResetStatus()
    {
        if (pw.Menus[3].activeSelf == true)
        {
            IntSelect = StoreMenu.Length - 1;
        }
        else
        {
            IntSelect = 0;
        }
        
    }

    /// <summary>
    /// IntSelect is shared by all menus, so it may hold an index from a longer menu when the main
    /// menu opens; in that case it falls back to 0.
    /// </summary>
    private void SelectMM()
    {
        if(IntSelect >= MainMenu.Length)
        {
            IntSelect = 0;
        }
        Selected = MainMenu[IntSelect];
    }

    private void CanGoBack()
    {
        goBack = true;
    }

    /// <summary>
    /// Called directly once no d-pad direction is held, and by name through Invoke 0.6 s after a
    /// d-pad step.
    /// </summary>
    private void ResetInput()
    {
        InputEnabled = true;
    }

    /// <summary>
    /// Its effect lasts only until the next frame, when PrequesitesAndHighlight recomputes inGame.
    /// </summary>
    private void ResetInGameStatus()
    {
        inGame = false;
    }

    /// <summary>
    /// Seeds Selected only when the main menu is showing, but clears StartSelected either way, so
    /// this runs at most once.
    /// </summary>
    private void SetStartButton()
    {
        if (pw.Menus[0].activeSelf == true)
        {
            Selected = StartButton[0];
        }
        StartSelected = false;
    }

    /// <summary>
    /// The highlight is refreshed before accept and movement, so accept acts on the entry
    /// highlighted this frame, and a move shows on the next frame.
    /// </summary>
    private void Update()
    {   
        int numPads = pc.PadCount();
        bool knownPadEver = false;

        for (int pad=0; pad < numPads; pad++)
        {
            knownPadEver |= pc.KnownPad(pad);
        }

        // With no pad connected, neither the highlight nor any input is handled, including the
        // JoystickButton0 path.
        if (numPads > 0)
        {
            PrequesitesAndHighlight();

            if (pc.isReleased(button))
            {
                HandleAccept();
                
            }
            else if (Input.GetKeyUp(KeyCode.JoystickButton0))
            {
                HandleAccept();
            }

            HandleInput();
        }
       
    }

    private void OnGUI()
    {
    }
}
