/*
 * Shows and carries out the unlock of GameData.selectedLevel. UpdateInfo shows how many stars are
 * still missing and what the unlock costs. OnClick pays the cost, reports the unlock through
 * Interface and, when that call returns, has CostSuccess log the purchase and start the unlock
 * animation. StartAnimation sets GameData.isPlayAnimation and blocks menu clicks; EndAnimation
 * marks the level unlocked and new and undoes both, so the two must be called as a pair.
 */
using UnityEngine;

namespace UI
{
	public class UnLockLevelButton : MonoBehaviour {

		public LevelInfo levelInfo;
		public UILabel labNeedStarNum;
		public UILabel costLabel;
		public UISprite costIcon;
		
		private LevelData levelData;
		
		void OnEnable(){
			UpdateInfo();
		}
		
		void OnDisable(){
			
		}
		
		public void UpdateInfo(){
			this.levelData = GameData.selectedLevel;
			
			// Shows stars required minus stars owned with no clamping, e.g. 30 required and 25
			// owned gives "5", and it can reach zero or below.
			this.labNeedStarNum.text = (this.levelData.lockNeedStarNum - GameData.allStarCount).ToString();
			
			this.levelData.unLockCost.UpdateIcon(this.costIcon);
			this.levelData.unLockCost.UpdateLabel(costLabel);
		}
		
		public void OnClick(){	
			// Clicks are ignored while an unlock animation is playing.
			if(GameData.isPlayAnimation){
				return;
			}
			
			this.levelData = GameData.selectedLevel;
		    int levelIndex = levelData.levelIndex;
		    // The user record is looked up at levelIndex - 1, while EndAnimation indexes
		    // GameData's level array with levelIndex as it stands.
		    LevelDatas levelInfo = UserAllInfo.allInfo.seasonDatas[levelData.seasonIndex].levelDatas[levelIndex-1];

			// The paid path runs only when this user record is not locked; otherwise the
			// UnlockLevel dialog is shown instead.
			if(!levelInfo.isLock){
				GameAnalytics.EventAnaytics("Button_Click_UnLock_Level");
				DiamondBuyQueue.instance.AddBuyLevel(this.levelData.unLockCost.value,this);
				// Reloads the stored diamond count (20 if the key is absent) so the remaining
				// balance sent to UnlockCheckpoint is the stored count minus the cost.
				GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);
				
	            // CostSuccess runs only inside UnlockCheckpoint's callback, so the animation waits
	            // for that call. The diamond-spend event is collected as soon as the request is
	            // made, and neither callback's bool is checked.
	            this.levelData.unLockCost.Cost(gameObject, delegate(bool ondone1) {
	                Interface.UnlockCheckpoint(this.levelData.seasonIndex, this.levelData.levelIndex, GameData.diamondCount - this.levelData.unLockCost.value, delegate(bool ondone2) {
	                    CostSuccess();
	                });
	                EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, this.levelData.unLockCost.value);
	            });
	            
			}else{
				DialogRootController.instance.ShowDialog(DialogType.UnlockLevel);
			}
		}
		
		public void CostSuccess()
        {
            GameAnalytics.BuyPropAnaytics("UnLock_Level_" + this.levelData.seasonIndex +"_"+  this.levelData.levelIndex, this.levelData.unLockCost.type, this.levelData.unLockCost.value);
			TalkingDataAnalytics.ItemPurchase("关卡解锁S:" + this.levelData.seasonIndex + "L:" + this.levelData.levelIndex, 1, this.levelData.unLockCost);
			SoundManager.instance.PlayBuySuccess();
			this.levelData.unLockCost.ShowSuccess();
			
			StartAnimation();
			TalkingDataAnalytics.ItemUse("关卡解锁S:" + this.levelData.seasonIndex + "L:" + this.levelData.levelIndex);
		}
		
		public void StartAnimation(){
		    GameData.isPlayAnimation = true;
		    MenuRootController.instance.SetUnClickLayer();
			this.levelInfo.ShowUnLockAnimation();
		}
		
		public void EndAnimation(){
		    // The chained assignment updates the cached levelData and the GameData entry together.
		    levelData.isLock = GameData.seasonDatas[this.levelData.seasonIndex].levelDatas[this.levelData.levelIndex].isLock = false;
        	levelData.isNew = GameData.seasonDatas[this.levelData.seasonIndex].levelDatas[this.levelData.levelIndex].isNew = true;
			GameData.isPlayAnimation = false;
		    MenuRootController.instance.SetClickLayer();
		}
	}
}
