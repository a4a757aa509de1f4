/*
 * In-race button for the prop at propIndex 7. It shows the owned count and a buy tip when none are
 * owned. A click either uses one owned prop or, when none are owned, spends diamonds to use one at
 * once, and opens the prop purchase view when diamonds fall short. Each use fires nitro and starts
 * a 2-second cooldown, which UpdateCD draws on sprCDTag by repeated invokes.
 */
using UnityEngine;

namespace UI
{
	public class UseAddNitroButton : MonoBehaviour {
	
		public UILabel labCount;
		public UILabel labCostCount;
		public UISprite sprCDTag;
		public UISprite sprCostIcon;
		public UIButton btnUse;
		public GameObject goBuyTip;
		public GameObject goCountInfo;

		private PropData _data;
		
		private float cdTime;
		private int propIndex = 7;
		private int tempCount = -1;
		
		void OnEnable()
		{
			sprCDTag.fillAmount = 0;
			// PropSelectedInfo's list is read at propIndex - 1 while GameData.propDatas is read at
			// propIndex, so the two arrays are offset by one.
			_data = PropSelectedInfo.instance.propDatas[propIndex - 1];
			
			_data.buyCost.UpdateLabel(this.labCostCount);
			_data.buyCost.UpdateIcon(this.sprCostIcon);
			
			UpdateInfo();
		}
		
		void Update(){
			if(!GameData.isInGuideScene){
				UpdateInfo();
			}
		}
		
		private void UpdateInfo(){
			
			// tempCount starts at -1, so the first call always refreshes the labels; after that
			// they only refresh when the count changes.
			if(tempCount != GameData.propDatas[propIndex].propCount){
				
				tempCount = GameData.propDatas[propIndex].propCount;
				this.labCount.text = GameData.propDatas[propIndex].propCount + "";
				this.goBuyTip.SetActive(GameData.propDatas[propIndex].propCount <= 0);
			}
		}
		
		private void OnClick(){
			GameAnalytics.EventAnaytics("Button_Click_UseAddNitro");
			// Reloads the count from the stored "Prop7Count" key (0 if absent) before deciding, so
			// a stale in-memory count cannot be spent.
			GameData.propDatas[propIndex].propCount = CommonUtil.GetDataInt("Prop"+ propIndex +"Count", 0);
			
			if(GameData.propDatas[propIndex].propCount <= 0){
				
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
	            // When bought, the count stays 0 and the prop is used at once: diamonds are
	            // deducted in memory, reported with the unchanged count, and then saved.
	            if (GameData.diamondCount >= this._data.buyCost.value) {
		            GameData.diamondCount -= this._data.buyCost.value;
		            Interface.DiamondBuyProp(this.propIndex, GameData.propDatas[propIndex].propCount, GameData.diamondCount, null);
                    TalkingDataAnalytics.ItemPurchase(this._data.propInfo.type, 1, this._data.buyCost);
                    CommonUtil.SetDataInt("DiamondCount", GameData.diamondCount, true);
                    EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, this._data.buyCost.value);
	             
		            UpdateInfo();
	            	UseAddNitro();
	            }else{
					DynamicPropController.instance.ShowDyanmicProp(propIndex);
				}
			}else{
				
	            // The pre-decrement sends the count left after use, e.g. 3 owned sends 2.
	            Interface.PropCountChange(this.propIndex, --GameData.propDatas[propIndex].propCount, null);
                UpdateInfo();
                UseAddNitro();
			}
		}
		
		private void UseAddNitro(){
			PlayExeMessage.instance.UseAddNitro();
			btnUse.isEnabled = false;
			cdTime = 2f;
			sprCDTag.fillAmount = 1f;
			
			// Cancels any cooldown already repeating so two repeats never run at once and double
			// the countdown speed.
			if(IsInvoking("UpdateCD")){
				CancelInvoke("UpdateCD");
			}
			
			InvokeRepeating("UpdateCD", 0f, 0.01f);
			
						
			if(!GameData.isInGuideScene){
				GameAnalytics.UsePropAnaytics("Prop_AddNitrogen", this._data.buyCost.type, this._data.buyCost.value);
				MissionDataCollector.CollectBuyProp(1);
				TalkingDataAnalytics.ItemUse(_data.propInfo.type);
			}
		}
		
		public void UpdateCD(){
			// Each tick removes 0.01 of the 2 seconds, so the fill drops from 1 to 0 over 200
			// ticks; the check below uses <= 0 because float steps may not land exactly on zero.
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
