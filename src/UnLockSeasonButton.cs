/*
 * Shows the cost of unlocking one season and carries the unlock out. Update redraws the cost label
 * and icon only when the cost value or type changes. A click pays the cost and reports
 * UnlockSeason with the remaining diamonds, and that call's callback runs CostSuccess, which logs
 * the purchase and starts the animation. EndAnimation then marks the season and its first level
 * unlocked, clears GameData.isPlayAnimation and restores menu clicks.
 */
using UnityEngine;
using UI;

public class UnLockSeasonButton : MonoBehaviour {

	public SeasonData seasonData;
	public UIButton uiButton;
	public UILabel costLabel;
	public UISprite costIcon;
	
	public SeasonLockInfo seasonLockInfo;

	/// <summary>
	/// Start values that no real cost matches, so the first Update always draws both label and
	/// icon.
	/// </summary>
	private CostType costType = CostType.None;
	private int costValue = -1;
	
	void Start(){
		Update();
	}
	
	void OnEnable(){
		Update();
	}
	
	void Update(){
		if(costValue != seasonData.unlockCost.value){
			costValue = seasonData.unlockCost.value;
			seasonData.unlockCost.UpdateLabel(costLabel);
		}
		if(costType != seasonData.unlockCost.type){
			costType = seasonData.unlockCost.type;
			seasonData.unlockCost.UpdateIcon(costIcon);
		}
	}
	
	
	public void OnClick(){
	    UnLockSeason();
	}
	
	public void UnLockSeason(){
	    GameAnalytics.EventAnaytics("Button_Click_UnLock_Season");
	    DiamondBuyQueue.instance.AddBuySeason(this.seasonData.unlockCost.value , this);
	    // Reloads the stored diamond count (20 if absent) so the balance sent with UnlockSeason is
	    // the stored count minus the cost.
	    GameData.diamondCount = CommonUtil.GetDataInt("DiamondCount", 20);

        // CostSuccess waits for UnlockSeason's callback, while the diamond-spend event is
        // collected right after the request is made.
        this.seasonData.unlockCost.Cost(gameObject, delegate(bool onDone) {
            Interface.UnlockSeason(this.seasonData.seasonIndex, GameData.diamondCount - this.seasonData.unlockCost.value, delegate(bool ondone)
            {
                CostSuccess();
            });
            EventController.instance.CollectDataByType(EventContentType.AddUpCostDiamond, this.seasonData.unlockCost.value);
        });
	}
	
	public void CostSuccess()
	{
		GameAnalytics.BuyPropAnaytics("UnLock_Season_" + this.seasonData.seasonIndex, this.seasonData.unlockCost.type, this.seasonData.unlockCost.value);
        TalkingDataAnalytics.ItemPurchase("赛季解锁S:" + this.seasonData.seasonIndex, 1, this.seasonData.unlockCost);
		SoundManager.instance.PlayBuySuccess();
		this.seasonData.unlockCost.ShowSuccess();
		
		StartAnimation();
        TalkingDataAnalytics.ItemUse("赛季解锁S:" + this.seasonData.seasonIndex);
	}

	public void StartAnimation(){
		GameData.isPlayAnimation = true;
		MenuRootController.instance.SetUnClickLayer();
		this.seasonLockInfo.ShowUnLockAnimation();
	}
	
	public void EndAnimation(){
		// The chained assignment clears isLock on both the GameData entry and this button's
		// seasonData.
		GameData.seasonDatas[this.seasonData.seasonIndex].isLock = this.seasonData.isLock = false;
        // Also unlocks level 0 of the season.
        GameData.seasonDatas[this.seasonData.seasonIndex].levelDatas[0].isLock = false;
        GameData.isPlayAnimation = false;
		MenuRootController.instance.SetClickLayer();
	}
}
