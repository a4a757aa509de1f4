/*
 * Shows what the selected spree granted each time the dialog is enabled. The title differs for
 * free and bought sprees. Each content item gets an icon and label in the available containers,
 * and a season tip appears when the spree includes seasons. Closing a free spree asks the spree
 * controller to show a spree again at the current point index.
 */
using UnityEngine;

namespace UI
{
    public class SpreeSuccessDialog : MonoBehaviour
    {
        public DynamicSpreeContainer[] containers;
        public GameObject tips;
        public UILabel tipsLabel;
        public UILabel titleLabel;

        private DynamicSpreeData _data;

        void OnEnable()
        {
            _data = DynamicSpreeController.instance.GetSeletedData();
            // With no spree selected nothing is refreshed, so labels keep their last contents.
            if (_data != null)
            {
                if (_data.costType == SpreeCostType.FreeSpree)
                {
                    titleLabel.text = "领取成功";
                }
                else
                {
                    titleLabel.text = "购买成功";
                }
                tips.SetActive(_data.hasSeason());                
                for (int i = 0; i < _data.contents.Count; i++)
                {
                    // Items beyond the container count get no icon, but the season check below
                    // still covers every item.
                    if (i < containers.Length)
                    {
                        containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(_data.contents[i].itemId, _data.contents[i].count);
                        if (_data.contents[i].isMotor())
                        {
                            MotorData _motorData = MotorShowController.instance.GetMotorDataFromBack(_data.contents[i].count);
                            // A converted motor appears as the currency of its unlock cost. Gold
                            // cost shows the gold icon; diamond or lottery shows the gem icon; the
                            // count is the unlock amount. Other cost types keep the icon set
                            // above.
                            if (_data.isConvert)
                            {
                                switch (_motorData.unLockCost.type)
                                {
                                    case CostType.Gold:
                                        containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(0, 0);
                                        break;
                                    case CostType.Diamond:
                                    case CostType.Lottery:
                                        containers[i].sprIcon.spriteName = CommonUtil.getRewardSpriteName(1, 0);
                                        break;
                                    default:
                                        break;
                                }
                                containers[i].labCount.fontSize = 35;
                                containers[i].labCount.text = "x" + _motorData.unLockCost.value;
                            }
                            else
                            {
                                // Unconverted motors show the motor's name in a smaller font
                                // instead of a count.
                                containers[i].labCount.fontSize = 30;
                                containers[i].labCount.text = _motorData.motorName;
                            }
                        }
                        else
                        {
                            containers[i].labCount.fontSize = 35;
                            containers[i].labCount.text = "x" + _data.contents[i].count.ToString();
                        }
                    }
                    // If several season items exist, the tip shows the last one's count.
                    if (_data.contents[i].isSeason())
                    {
                        tipsLabel.text = "成功解锁前" + _data.contents[i].count + "个赛季！";
                    }
                }
            }
        }

        public void CloseSelf()
        {
            DialogRootController.instance.CloseDialog();
            if (_data != null && _data.costType == SpreeCostType.FreeSpree)
            {
                DynamicSpreeController.instance.ShowSpreeByPointIndex(DynamicSpreeController.instance.GetCurrentShowPointIndex(), 1);
            }
        }
    }
}
