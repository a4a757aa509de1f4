using UnityEngine;

/// <summary>
/// A diamond-to-gold pack: payCost buys payCost.value * DiamondToGold gold plus handselCost.value.
/// </summary>
public class BuyGoldButton : MonoBehaviour {
    public CostInfo payCost;
    public CostInfo handselCost;

    public void BuyGold() {
        payCost.Cost(gameObject, ok => CostSuccess());
    }

    public void CostSuccess() {
        int gold = CommonUtil.GetDataInt("GoldCount", 0) + payCost.value * CostInfo.DiamondToGold + handselCost.value;
        CommonUtil.SetDataInt("GoldCount", gold, true);
        SoundManager.instance.PlayBuySuccess();
    }
}
