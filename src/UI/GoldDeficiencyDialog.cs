/*
 * Picks the first diamond-priced gold package in BuyGoldInfos that covers the static ShortGold,
 * which must be set before the dialog is enabled. Purchase calls are forwarded to that package's
 * button.
 */
using UnityEngine;

namespace UI{
    public class GoldDeficiencyDialog : MonoBehaviour
    {
        public UILabel needGoldCount;
        public UILabel diamondCount;
        public UILabel exchangeGoldCount;

        public BuyGoldButton[] BuyGoldInfos;

        public BuyGoldButton SuitableBuyButton;

        public static int ShortGold = 0;

        void OnEnable()
        {
            foreach (BuyGoldButton button in BuyGoldInfos)
            {
                // Gold yielded is diamonds times DiamondToGold plus bonus. For example, 50
                // diamonds at rate 10 plus 100 bonus gives 600, enough for ShortGold 500. If no
                // package qualifies, the earlier button and labels remain.
                if (button.payCost.type == CostType.Diamond &&
                    ShortGold <= (button.payCost.value * CostInfo.DiamondToGold + button.handselCost.value))
                {
                    SuitableBuyButton = button;
                    needGoldCount.text = ShortGold.ToString();
                    diamondCount.text = SuitableBuyButton.payCost.value.ToString();
                    exchangeGoldCount.text = (SuitableBuyButton.payCost.value * CostInfo.DiamondToGold + SuitableBuyButton.handselCost.value).ToString();
                    break;
                }
            }
        }

        public void BuyGold()
        {
            SuitableBuyButton.BuyGold();
        }

        public void CostSuccess()
        {
            SuitableBuyButton.CostSuccess();
        }
    }
}
