/*
 * Offers a diamond package when the player lacks diamonds. It starts from package id 2, swapped
 * for one matching the maximum allowed pay value if id 2 costs more. Left and Right step to
 * smaller or larger packages. With auto pay on, the purchase starts one second after opening
 * unless the dialog closes first.
 */
using UnityEngine;

namespace UI
{
    public class DiamondDeficiencyDialog : MonoBehaviour
    {
        public UILabel labCost;
        public UILabel labCount;

        private DynamicDiamondData _data;
        /// <summary>
        /// Set once a purchase starts and reset on each enable, so a click and the auto-pay Invoke
        /// cannot both call Cost.
        /// </summary>
        private bool isTryTo = false;

        public static int ShortDiamond = 0;

        void OnEnable()
        {
            _data = DynamicDiamondController.instance.GetDiamondDataById(2);
            
            if (_data != null && _data.costInfo.value > FunctionSwitchController.instance.MaxPayValue)
            {
                _data = DynamicDiamondController.instance.GetDiamondDataByPayValue(FunctionSwitchController.instance.MaxPayValue);
            }
            // When no package fits, the dialog closes instead of showing stale labels.
            if (_data == null)
            {
                DialogRootController.instance.CloseDialog();
                return;
            }
            UpdateInfo();
            isTryTo = false;
            if (FunctionSwitchController.instance.IsAutoPay)
            {
                if (IsInvoking("BuyDiamond"))
                {
                    CancelInvoke("BuyDiamond");
                }
                Invoke("BuyDiamond", 1f);
            }
        }

        /// <summary>
        /// Cancels the pending auto-pay call so closing the dialog stops the purchase.
        /// </summary>
        void OnDisable()
        {
            if (IsInvoking("BuyDiamond"))
            {
                CancelInvoke("BuyDiamond");
            }
        }
        void UpdateInfo()
        {
            _data.costInfo.UpdateLabel(labCost);
            labCount.text = _data.count.ToString();
        }
        public void BuyDiamond()
        {
            if (_data == null || isTryTo)
            {
                return;
            }
            DialogRootController.instance.CloseDialog();
            isTryTo = true;
            _data.Cost();
        }
        public void Left()
        {
            _data = DynamicDiamondController.instance.GetSmallerThan(_data.count);
            UpdateInfo();
        }
        public void Right()
        {
            _data = DynamicDiamondController.instance.GetBiggerThan(_data.count);
            UpdateInfo();
        }
    }
}
