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
        switch (type) {
            case CostType.Gold:
                Pay("GoldCount", 0, onDone, shortfall => {
                    GoldDeficiencyDialog.ShortGold = shortfall;
                    DialogRootController.instance.ShowDialog(DialogType.GoldDeficiency);
                });
                break;
            case CostType.Diamond:
                Pay("DiamondCount", 20, onDone, shortfall => {
                    DiamondDeficiencyDialog.ShortDiamond = shortfall;
                    DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
                });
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

    /// <summary>
    /// Takes value off the saved count when it is enough; else hands on the shortfall.
    /// </summary>
    private void Pay(string key, int defaultCount, Action<bool> onDone, Action<int> onShort) {
        int have = CommonUtil.GetDataInt(key, defaultCount);
        if (have >= value) {
            CommonUtil.SetDataInt(key, have - value, true);
            onDone(true);
        } else {
            onShort(value - have);
        }
    }
}
