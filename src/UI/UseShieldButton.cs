/*
 * In-race button for the prop at propIndex 3, with the same count display and use-or-buy click as
 * the nitro button. Its cooldown is not counted here: every frame UpdateCD draws
 * GameData.useShieldCDTime over 20 seconds and re-enables the button once that time is gone. It
 * also shows goUseTip while GameData.isWarning is set and the shield is off cooldown.
 */
using UnityEngine;

namespace UI
{
	public class UseShieldButton : MonoBehaviour {
		
		public UILabel labCount;
		public UILabel labCostCount;
		public UISprite sprCDTag;
		public UISprite sprCostIcon;
		public UIButton btnUse;
		public GameObject goBuyTip;
		public GameObject goCountInfo;
		public GameObject goUseTip;
		
		private PropData _data;
		private float cdTime;
		
		private int propIndex = 3;
		private int tempCount = -1;
		
		void OnEnable()
		{
			sprCDTag.fillAmount = 0;
			_data = PropSelectedInfo.instance.propDatas[propIndex - 1];
			
			_data.buyCost.UpdateLabel(this.labCostCount);
			_data.buyCost.UpdateIcon(this.sprCostIcon);
			
			UpdateInfo();
		}
		
		void Update(){
			// Runs in the guide scene too, so the cooldown display always follows the shared
			// timer.
			UpdateCD();
			
			if(!GameData.isInGuideScene){
				UpdateInfo();
			}
			
			// The activeSelf checks call SetActive only when the tip's state actually changes.
			if(GameData.isWarning && GameData.useShieldCDTime <= 0f){
				if(!goUseTip.activeSelf)
					goUseTip.SetActive(true);
			}else{
				if(goUseTip.activeSelf)
					goUseTip.SetActive(false);
			}
		}
		
		private void UpdateInfo(){
			
			if(tempCount != GameData.propDatas[propIndex].propCount){
				
				tempCount = GameData.propDatas[propIndex].propCount;
				this.labCount.text = GameData.propDatas[propIndex].propCount + "";
				this.goBuyTip.SetActive(GameData.propDatas[propIndex].propCount <= 0);
			}
		}
		
		private void OnClick(){
			GameAnalytics.EventAnaytics("Button_Click_UseShield");
			// Reloads the stored count (0 if absent) so the decision uses the saved stock.
			GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop"+ propIndex +"Count", 0);
			
			if(GameData.propDatas[propIndex].propCount <= 0){
				
	            GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
	            
	            // When short of diamonds, the prop purchase view is opened instead.
	            if(GameData.diamondCount >= this._data.buyCost.value){
		            GameData.diamondCount -= this._data.buyCost.value;
		            Interface.DiamondBuyProp(this.propIndex, GameData.propDatas[propIndex].propCount, GameData.diamondCount, null);
                    TalkingDataAnalytics.ItemPurchase(this._data.propInfo.type, 1, this._data.buyCost);
                    CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount, true);
                    EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, this._data.buyCost.value);
	             
		            UpdateInfo();
	            	UseShield();
	            }else{
					DynamicPropController.instance.ShowDyanmicProp(propIndex);
				}
			}else{
				
	            // The pre-decrement reports the count left after use.
	            Interface.PropCountChange(this.propIndex, --GameData.propDatas[propIndex].propCount, null);
                UpdateInfo();
                UseShield();
			}
		}
		
		private void UseShield(){
			PlayExeMessage.instance.UseShield();
			btnUse.isEnabled = false;
			// The next frame's UpdateCD replaces this full fill with useShieldCDTime / 20.
			sprCDTag.fillAmount = 1f;
			
			if(!GameData.isInGuideScene){
				MissionDataCollector.CollectBuyProp(1);
				GameAnalytics.UsePropAnaytics("Prop_Shield", this._data.buyCost.type, this._data.buyCost.value);
				TalkingDataAnalytics.ItemUse(_data.propInfo.type);
			}
		}
		
		public void UpdateCD(){
			// With 10 seconds left the fill is 0.5; at or below zero the button is enabled again.
			sprCDTag.fillAmount = GameData.useShieldCDTime / 20f;
			if(sprCDTag.fillAmount <= 0){
				btnUse.isEnabled = true;
			}
		}
	}
}
