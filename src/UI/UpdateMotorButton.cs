/*
 * Enables the upgrade button and shows its tip only when the selected motor is unlocked, and greys
 * the text otherwise. A click opens the motor upgrade menu and, when the menu guide is showing,
 * moves that guide to its motor upgrade step.
 */
using UnityEngine;

namespace UI
{
	public class UpdateMotorButton : MonoBehaviour {

		public UIButton uiButton;
		public UISprite sprText;
		public GameObject goTip;

		private void OnEnable(){
			uiButton.isEnabled = !MotorShowController.instance.SelectedMotor().isLock;
			sprText.color = uiButton.isEnabled ? Color.white : GameData.GrayedColor;
			goTip.SetActive(!MotorShowController.instance.SelectedMotor().isLock);

		}
		
		private void OnClick(){
			MenuRootController.instance.ShowMenu(MenuType.MOTOR_UPDATE);
            if (GameData.isShowMenuGuide) {
                GuideExeMessage.instance.CloseGuide();
                GuideExeMessage.instance.ShowGuide(GuideType.UPDATE_MOTOR);
            }
		}
	}
}
