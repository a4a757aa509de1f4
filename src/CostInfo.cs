using System;
using UnityEngine;
using UI;

/// <summary>
/// A price: what it is paid in and how much.
/// </summary>
[Serializable]
public class CostInfo {
    public const int DiamondToGold = 100;
    public const int YuanToDiamond = 10;

    public CostType type;
    public int value;

    public void UpdateLabel(UILabel label) {
        label.text = value.ToString();
    }

    public void UpdateIcon(UISprite icon) {
        icon.spriteName = UIInfo.GetCostIconName(type);
    }

    /// <summary>
    /// Shows only the icon at (int)type - 1.
    /// </summary>
    public void UpdateIcon(GameObject[] icons) {
        for (int i = 0; i < icons.Length; i++) {
            icons[i].SetActive(i == (int)type - 1);
        }
    }

    public void ShowSuccess() {
        DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
    }

    /// <summary>
    /// Calls onDone(true) only once paid, never with false. Gold and diamonds come off the saved
    /// count; a shortfall opens the matching deficiency dialog instead. Yuan goes to billing.
    /// </summary>
    public void Cost(GameObject sender, Action<bool> onDone) {
        int have;
        switch (type) {
            case CostType.Gold:
                have = CommonUtil.GetDataInt("GoldCount", 0);
                if (have >= value) {
                    CommonUtil.SetDataInt("GoldCount", have - value, true);
                    onDone(true);
                } else {
                    GoldDeficiencyDialog.ShortGold = value - have;
                    DialogRootController.instance.ShowDialog(DialogType.GoldDeficiency);
                }
                break;
            case CostType.Diamond:
                have = CommonUtil.GetDataInt("DiamondCount", 20);
                if (have >= value) {
                    CommonUtil.SetDataInt("DiamondCount", have - value, true);
                    onDone(true);
                } else {
                    DiamondDeficiencyDialog.ShortDiamond = value - have;
                    DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
                }
                break;
            case CostType.Yuan:
                using (AndroidJavaClass javaClass = new AndroidJavaClass("com.evlero.billing.BillingManager")) {
                    if (javaClass.CallStatic<bool>("pay", value)) {
                        onDone(true);
                    }
                }
                break;
        }
    }
}
