/*
 * In-race button for the prop at propIndex 6, using the same two-second cooldown scheme as the
 * nitro button. In the guide scene it hides its count and buy tip, and a click only fires the
 * missile when GameData.useMissileEnable is set, closing the guide first and using no stock.
 * Outside the guide, a click uses one stored missile, or opens the missile purchase view when none
 * are left.
 */
using UnityEngine;

namespace UI
{
	public class UseMissileButton : MonoBehaviour {
		
		public UILabel labCount;
		public UILabel labCostCount;
		public UISprite sprCDTag;
		public UISprite sprCostIcon;
		public UIButton btnUse;
		public GameObject goBuyTip;
		public GameObject goCountInfo;
		
		private PropData _data;
		
		private float cdTime;
		private int propIndex = 6;
		private int tempCount = -1;
		
		void OnEnable()
		{
			sprCDTag.fillAmount = 0;
			// As with the other prop buttons, the display data sits one index below
			// GameData.propDatas.
			_data = PropSelectedInfo.instance.propDatas[propIndex - 1];	
			_data.buyCost.UpdateLabel(this.labCostCount);
			_data.buyCost.UpdateIcon(this.sprCostIcon);
			
			// The buy tip is hidden in both branches here and UpdateInfo never shows it; only the
			// count panel depends on the guide scene.
			if(GameData.isInGuideScene){
				goBuyTip.SetActive(false);
				goCountInfo.SetActive(false);
			}else{
				goBuyTip.SetActive(false);
				goCountInfo.SetActive(true);
				UpdateInfo();
			}
		}
		
		void Update(){
			if(!GameData.isInGuideScene){
				UpdateInfo();
			}
		}
		
		private void UpdateInfo(){
			
			// Only the count label follows the stock here; the buy tip is not toggled.
			if(tempCount != GameData.propDatas[propIndex].propCount){
				
				tempCount = GameData.propDatas[propIndex].propCount;
				this.labCount.text = GameData.propDatas[propIndex].propCount + "";
			
			}
		}
		
		private void OnClick(){
			
			if(GameData.isInGuideScene){
				if(GameData.useMissileEnable){
					GuideExeMessage.instance.CloseGuide();
					UseMissile();
				}
			}else{
				GameAnalytics.EventAnaytics("Button_Click_UseMissile");
				// Reloads the stored count (0 if absent) before deciding between purchase and use.
				GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop"+ propIndex +"Count", 0);
				
				if(GameData.propDatas[propIndex].propCount <= 0){
					
					DynamicPropController.instance.ShowDyanmicMissileProp(propIndex);
					
				}else{
				
					// The pre-decrement reports the remaining count, e.g. 1 owned sends 0.
					Interface.PropCountChange(this.propIndex, --GameData.propDatas[propIndex].propCount, null);
	                UpdateInfo();
	                UseMissile();
				}
				
			}
		}
		
		private void UseMissile(){
			PlayExeMessage.instance.UseMissile();
			btnUse.isEnabled = false;
			cdTime = 2f;
			sprCDTag.fillAmount = 1f;
			
			if(IsInvoking("UpdateCD")){
				CancelInvoke("UpdateCD");
			}
			
			InvokeRepeating("UpdateCD", 0f, 0.01f);
			
			
			// Guide-scene uses skip the analytics and mission counting.
			if(!GameData.isInGuideScene){
				GameAnalytics.UsePropAnaytics("Prop_Missile", this._data.buyCost.type, this._data.buyCost.value);
				MissionDataCollector.CollectBuyProp(1);
				TalkingDataAnalytics.ItemUse(_data.propInfo.type);
			}
		}
		
		public void UpdateCD(){
			// After 100 ticks cdTime is 1, so the fill is 0.5; at or below zero the button is
			// re-enabled and the repeat stops.
			cdTime -= 0.01f;
			sprCDTag.fillAmount = cdTime / 2f;
			if(sprCDTag.fillAmount <= 0){
				btnUse.isEnabled = true;
				if(IsInvoking("UpdateCD")){
					CancelInvoke("UpdateCD");
				}
			}
		}
	}
}
