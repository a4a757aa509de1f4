/*
 * Shows a promotional offer for the motor in the static motorData, which must be set before the
 * dialog is enabled. Each enable fills the name, grade icon, gift cost and price labels and shows
 * the motor preview; disabling hides the preview.
 */
using UI;
using UnityEngine;

public class MotorPromoDialog : MonoBehaviour {

    public static MotorData motorData;
    public UISprite gradeIcon;
    public UILabel nameLabel;
    public GameObject[] costIcons;
    public UILabel costLabel;
    public UILabel originLabel;
    public UILabel nowLabel;
    public UILabel payCountLabel;
    public GameObject UnlockedTips;

	// Use this for initialization
	void Start ()
    {
        MotorCameraController.instance.HideMotorPromo();
        // Unity has already called OnEnable before Start, so this repeat re-shows the preview that
        // the line above just hid.
        OnEnable();
	}

    void OnEnable()
    {
        if (motorData != null)
        {
            // The unlocked tip appears only for a motor that is neither hired nor locked.
            if (!motorData.isHired && !motorData.isLock)
            {
                UnlockedTips.SetActive(true);
            }
            else
            {
                UnlockedTips.SetActive(false);
            }
            MotorCameraController.instance.ShowMotorPromo();
            motorData.handselCost.UpdateIcon(costIcons);
            motorData.handselCost.UpdateLabel(costLabel);
            UIInfo.SetMotorGradeIcon(gradeIcon, motorData.motorGrade);
            nameLabel.text = motorData.motorName;
            switch (motorData.unLockCost.type)
            {
                // Converts the normal unlock cost into yuan for comparison with the promo price.
                // For example, a Diamond cost of 100 with YuanToDiamond 10 reads as 10. Unlisted
                // cost types leave the previous label text.
                case CostType.Gold:
                    originLabel.text = "原价" + motorData.unLockCost.value / CostInfo.DiamondToGold / CostInfo.YuanToDiamond + "元，";
                    break;
                case CostType.Diamond:
                    originLabel.text = "原价" + motorData.unLockCost.value / CostInfo.YuanToDiamond + "元，";
                    break;
                case CostType.Yuan:
                    originLabel.text = string.Empty;
                    break;
                default:
                    break;
            }         
            nowLabel.text = "仅需" + motorData.promoCost.value + "元";
            payCountLabel.text = "您将发送一条短信，信息费" + motorData.promoCost.value + "元(不含通信费)。客服电话:4000000000";
        }
    }

    void OnDisable()
    {
        MotorCameraController.instance.HideMotorPromo();
    }
}
