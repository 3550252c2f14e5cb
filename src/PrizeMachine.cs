/*
 * Runs a slot-machine spin over a strip of prize tiles. Awake spawns the tiles once.
 * StartPrizeMachine builds a list of filler prizes with the real winner at index itemAmmount - 1,
 * grants that prize at once, then starts the spin. Each Update advances a normalised timer, maps
 * it through a curve to a fractional list position, and Select lays out and fills the tiles from
 * it. Once the timer passes 1, the winner's sound plays and an optional PrizeWonAnimation starts
 * on the tile nearest the centre.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrizeMachine : MonoBehaviour
{

    /// <summary>
    /// Set by the most recent Awake and read through Instance.
    /// </summary>
    static PrizeMachine instance;

    [SerializeField]
    private AnimationCurve selectedCurveOverTime;

    [SerializeField]
    private AnimationCurve snapCurve;

    [SerializeField]
    private AudioClip prizeMachineClip;

    [Header("Settings")]
    [SerializeField]
    private float prizeItemSpacing = 10;

    /// <summary>
    /// Half of this, by integer division, is the number of tiles shown before the current list
    /// position.
    /// </summary>
    [Tooltip("It has to be even number")]
    [SerializeField]
    private int howManySpawn = 6;

    /// <summary>
    /// Number of list positions the spin travels; the winner sits at index itemAmmount - 1.
    /// </summary>
    [SerializeField]
    private int itemAmmount = 100;

    [SerializeField]
    private float machineTime = 5;

    /// <summary>
    /// Fractional position in prizeList: the integer part picks which prizes the tiles show, and
    /// the fraction drives the scroll between them.
    /// </summary>
    private float selected = 3;

    private float prevSelected = -100f;

    [Header("References")]

    [SerializeField]
    private GameObject prizeItemPrefab;

    [SerializeField]
    private GameObject prizeDB;

    [SerializeField]
    private GameObject content;

    [SerializeField]
    private RandomPrizeSupplier randomPrizeSupplier;

    [SerializeField]
    private AudioSource audioSource;

    List<PrizeItemInteraction> prizeItemInteractionList;

    List<Prize> prizeList;

    Vector2 prizeItemSize;

    float itemWidthWithSpacing;

    float velocity;

    float timer;

    float randomSelectedOffset;

    bool working;

    Canvas canvas;

    int lastWonAmmount;

    public static PrizeMachine Instance
    {
        get
        {
            return instance;
        }
    }

    void Awake()
    {
        instance = this;
        canvas = FindObjectOfType<Canvas>();
        SpawnItems();
    }

    void Update()
    {
        if (working == false) { return; }

        // Dividing by machineTime takes the timer from 0 to 1 in machineTime seconds; at 5 seconds
        // and 60 fps that is about 0.0033 per frame.
        timer += Time.deltaTime / machineTime;
        
        prevSelected = selected;
        // If the curve reaches 1 at the end, selected ends at itemAmmount, whose centre tile shows
        // prizeList[itemAmmount - 1], the winner.
        selected = selectedCurveOverTime.Evaluate(timer) * itemAmmount + randomSelectedOffset;
        // Clicks when the fraction crosses 0.5 as a new prize passes the centre: 3.4 to 3.6
        // clicks, 3.6 to 3.9 does not. A jump over several prizes in one frame still gives only
        // one click.
        if(prevSelected % 1.0f < 0.5f && selected % 1.0f >= 0.5f)
        {
            PlaySound(prizeMachineClip);
            VibrationManager.PlayPrizeMachineClick();
        }
        Select(selected);

        if(timer > 1)
        {
            working = false;
            // The same prize that StartPrizeMachine already granted; this is only the
            // presentation.
            var prize = prizeList[itemAmmount - 1];
            PlaySound(prize.GetAudioClip());
            VibrationManager.PlayAwardReceived();
            var prizeWonAnimation = GetComponent<PrizeWonAnimation>();
            if(prizeWonAnimation != null)
            {
                prizeWonAnimation.StartAnimation(GetCenterItem(), prize);                
            }
        }
    }

    /// <summary>
    /// Stops the spin where it is; it only runs again after StartPrizeMachine resets the timer.
    /// </summary>
    void OnDisable()
    {
        working = false;
    }

    /// <summary>
    /// Order matters: the supplier is refreshed before the list is drawn from it, and ApplyPrize
    /// needs the filled list. The reward is granted before the spin is shown.
    /// </summary>
    public void StartPrizeMachine()
    {
        timer = 0;
        randomSelectedOffset = 0;
        randomPrizeSupplier.Refresh();
        FillPrizeList();
        ApplyPrize();
        working = true;
    }

    void FillPrizeList()
    {
        if (prizeList != null)
            prizeList.Clear();

        if (prizeList == null)
        {
            prizeList = new List<Prize>();
        }

        // The list holds howManySpawn / 2 extra entries, so 100 + 3 = 103 entries, which lets the
        // last tile at the final position (index 102) still find a prize.
        for (int x = 0; x < (itemAmmount + (howManySpawn / 2)); ++x)
        {
            // Only this slot comes from GetRandomPrize; every other slot is filler from
            // GetFakeRandomPrize.
            if(x == (itemAmmount - 1))
            {
                var prize = randomPrizeSupplier.GetRandomPrize();
                prizeList.Add(prize);
                Debug.Log("PRIZE NAME: " + prize.GetName() + " AMMOUNT" + prize.GetAmmountAsString());
                // Kept for GetLastWonAmmount after the spin.
                lastWonAmmount = prize.GetAmmount();
            }
            else
            {
                prizeList.Add(randomPrizeSupplier.GetFakeRandomPrize());
            }
        }
    }

    void SpawnItems()
    {
        prizeItemInteractionList = new List<PrizeItemInteraction>();

        for (int x = 0; x < howManySpawn; ++x)
        {
            GameObject obj = Instantiate(prizeItemPrefab);
            obj.transform.SetParent(content.transform);
            // Setting the parent keeps world scale by default, so the local scale is reset to 1 to
            // match the content.
            obj.transform.localScale = new Vector3(1, 1, 1);
            prizeItemInteractionList.Add(obj.GetComponent<PrizeItemInteraction>());
        }

        // Spacing uses the first tile's width, so at least one tile must spawn and all tiles are
        // treated as equally wide.
        float itemWidth = prizeItemInteractionList[0].bounds.rect.width;
        itemWidthWithSpacing = itemWidth + prizeItemSpacing;
    }

    void Select(float value)
    {
        // With howManySpawn 6 and value 3.25, offset is 0.25 + 3 - 1 = 2.25 before the snap curve
        // adds its value for 0.25. With a fraction and snap of 0, tile 2 sits at x = 0.
        float offset = ((value - (int)value) + (howManySpawn / 2)) - 1;
        var snappedValue = snapCurve.Evaluate(value - (int)value);
        offset += snappedValue;
        for (int x = 0; x < prizeItemInteractionList.Count; ++x)
        {
            var prizeItemInteraction = prizeItemInteractionList[x];
            float newPositionX = (x - offset) * itemWidthWithSpacing;
            Vector3 pos = Vector3.zero;
            pos.x = newPositionX;
            prizeItemInteraction.transform.localPosition = pos;
            // Tile x shows prizeList[(int)value - howManySpawn / 2 + x], from the list's end while
            // that is below 0 early in the spin. The centre tile shows prizeList[(int)value - 1].
            var index = (((int)value)- (howManySpawn / 2)+x+prizeList.Count) % prizeList.Count + 1;
            
            // Subtracting 1 undoes the +1 in the index.
            prizeItemInteraction.ammountText.text = prizeList[index-1].GetAmmountAsString();
            prizeItemInteraction.iconImage.sprite = prizeList[index - 1].GetIconSprite();
            Debug.Log("====>prizeItemInteraction.iconImage.sprite.name:" + prizeItemInteraction.iconImage.sprite.name);
        }
    }

    void ApplyPrize()
    {
        prizeList[itemAmmount - 1].ApplyPrize();
    }

    /// <summary>
    /// Returns the tile with the smallest absolute local x; on a tie the first such tile wins, and
    /// with no tiles it returns null.
    /// </summary>
    RectTransform GetCenterItem()
    {
        float lowestDistance = Mathf.Infinity;
        RectTransform rTransform = null;
        foreach(var item in prizeItemInteractionList)
        {
            if(Mathf.Abs(item.transform.localPosition.x) < lowestDistance)
            {
                lowestDistance = Mathf.Abs(item.transform.localPosition.x);
                rTransform = item.transform.GetComponent<RectTransform>();
            }
        }
        return rTransform;
    }

    void PlaySound(AudioClip clip)
    {
        // Stop before Play restarts the clip even when the same one is already playing; the volume
        // comes from the saved SoundVolume setting, defaulting to 1.
        audioSource.clip = clip;
        audioSource.volume = PlayerPrefs.GetInt("SoundVolume", 1);
        audioSource.Stop();
        audioSource.Play();
    }

    public int GetLastWonAmmount()
    {
        return lastWonAmmount;
    }

}
