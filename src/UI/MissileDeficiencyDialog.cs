/*
 * Offers missileCount missiles for costInfo, both set in the inspector. The success dialog appears
 * after both payment and the prop update finish.
 */
using UnityEngine;
namespace UI
{
    public class MissileDeficiencyDialog : MonoBehaviour
    {
        public CostInfo costInfo;
        public int missileCount;

        public UILabel labCostCount;
        public UILabel labMissileCount;
        public UISprite sprCostIcon;

        void Start()
        {
            costInfo.UpdateIcon(sprCostIcon);
            costInfo.UpdateLabel(labCostCount);
            labMissileCount.text = missileCount + " 个？";
        }

        public void BuyMissile()
        {
            costInfo.Cost(gameObject, (isSuccess) =>{
                if (!isSuccess)
                {
                    return;
                }
                // Only a successful payment reaches this. Prop 6 is set to its current count plus
                // missileCount, and the success dialog waits for that update's callback.
                Interface.PropCountChange(6, GameData.propDatas[6].propCount + missileCount, (ondone) => {
                    CostSuccess();
                });
            });
        }

        public void CostSuccess()
        {
            DialogRootController.instance.ShowDialog(DialogType.BuySuccess);
        }
    }
}
