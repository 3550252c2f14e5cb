/*
 * Picks one Prize from the child objects by weighted random choice, where each weight is the
 * prize's probability raised to a power. Refresh must run first to gather the children.
 * GetRandomPrize uses power 1, and GetFakeRandomPrize uses fakePower, which flattens the weights
 * when below 1. For example, probabilities 0.81 and 0.01 under power 0.5 become 0.9 and 0.1,
 * lifting the rare prize from about 1.2% to 10%.
 */
using System.Collections.Generic;
using UnityEngine;

public class RandomPrizeSupplier : MonoBehaviour {

    private List<Prize> prizeList;
    private float totalSum;
    private float lastPower;
    [SerializeField]
    private float fakePower = 0.5f;

    private void OnEnable() {
    }

    public void Refresh() {
        prizeList = new List<Prize>();
        totalSum = 0;
        for (int i = 0; i < transform.childCount; i++) {
            Prize prize = transform.GetChild(i).GetComponent<Prize>();
            if (prize == null)
                continue;
            prize.Refresh();
            prizeList.Add(prize);
        }
    }

    private void CalculateTotalSum(float power) {
        totalSum = 0;
        foreach (Prize prize in prizeList) {
            totalSum += GetFinalProbability(prize, power);
        }
        lastPower = power;
    }

    public Prize GetRandomPrize() {
        CalculateTotalSum(1f);
        return GetPrize(1f);
    }

    public Prize GetFakeRandomPrize() {
        CalculateTotalSum(fakePower);
        return GetPrize(fakePower);
    }

    private Prize GetPrize(float power) {
        // Walks the running sum and returns the first prize whose cumulative weight reaches rand.
        // With weights 0.9 and 0.1, rand 0.95 passes the first and picks the second.
        float rand = Random.Range(0, totalSum);
        float sum = 0;
        foreach (Prize prize in prizeList) {
            if (rand <= sum + GetFinalProbability(prize, power))
                return prize;
            sum += GetFinalProbability(prize, power);
        }
        // Dieser Fehler soll nie kommen
        Debug.LogError("GetRandomPrize ERROR!");
        // With an empty list the total is 0, the loop never runs, and null is returned.
        return null;
    }

    private float GetFinalProbability(Prize prize, float power) {
        return Mathf.Pow(prize.GetProbablility(), power);
    }

}
