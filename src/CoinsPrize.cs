/*
 * A prize that, when applied, adds its amount to total credits.
 */
using UnityEngine;

public class CoinsPrize : Prize
{
    public override void ApplyPrize()
    {
        GameManager.TotalCredits += ammount;
    }

    public override PrizeTypeEnum GetPrizeTypeEnum()
    {
        return PrizeTypeEnum.coin;
    }
}
