/*
 * Grows a won prize's UI element and then pulses it, starts the effect for the prize's type, and
 * goes back in the menu after three seconds. StartAnimation sets the shared state, and Update
 * calls Scaling each frame while working is set. Scaling first eases the item toward maxScale,
 * then follows scaleCurve between minScale and maxScale. OnDisable restores the item's scale and
 * rotation and stops the pulsing.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrizeWonAnimation : MonoBehaviour {

    [SerializeField]
    private float scaleFrequency;
    [SerializeField]
    private AnimationCurve scaleCurve;
    [SerializeField]
    private Vector3 maxScale;
    [SerializeField]
    private Vector3 minScale;

    private RectTransform item;
    private Prize prize;
    bool working;
    private float scaleTimer;
    private bool preScale;
    private RewardInfo rewardInfo;

    private void Awake() {
        rewardInfo = FindObjectOfType<RewardInfo>();
    }

    private void Update() {
        if (working) {
            Scaling();
        }
    }

    private void OnDisable() {
        if (item != null) {
            item.localScale = new Vector3(1, 1, 1);
            item.localRotation = Quaternion.identity;
        }
        working = false;
    }

    public void StartAnimation(RectTransform itemToAnimate, Prize prizeOfItem) {
        working = true;
        preScale = true;
        item = itemToAnimate;
        // Moving the item to last sibling makes it draw above the other UI elements under the same
        // parent.
        item.transform.SetAsLastSibling();
        prize = prizeOfItem;
        RunParticles();
        // Invoke calls the method by name after 3 seconds.
        Invoke("ExitPrizeMachine", 3.0f);
    }

    private void ExitPrizeMachine() {
        GameManager.MenuSystem.GoBack(0.5f, null);
    }

    private void RunParticles() {
        switch (prize.GetPrizeTypeEnum()) {
            case Prize.PrizeTypeEnum.coin:
                FindObjectOfType<MyParticles>().StartParticles(MyParticles.particleEnum.coin, 50);
                break;
            case Prize.PrizeTypeEnum.ship:
                rewardInfo.StartRewardInfo("Ship");
                break;
            case Prize.PrizeTypeEnum.world:
                rewardInfo.StartRewardInfo("World");
                break;
        }
    }

    private void Scaling() {
        if (preScale) {
            //part1 - scale to max.
            item.localScale = Vector3.Lerp(item.localScale, maxScale, 1.0f / scaleFrequency * 10 * Time.deltaTime);
            // Because the lerp only ever closes part of the gap, exact equality may never be
            // reached, so a small distance ends the first phase.
            if (Vector3.Distance(item.localScale, maxScale) < 0.001f) {
                preScale = false;
            }
        } else {
            //part2 - scale back and forth.
            scaleTimer += Time.deltaTime / scaleFrequency;
            item.localScale = Vector3.Lerp(minScale, maxScale, scaleCurve.Evaluate(scaleTimer));
        }
    }

}
