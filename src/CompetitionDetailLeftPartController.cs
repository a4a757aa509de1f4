/*
 * Fills the left panel of the competition in GameData.selectedComp each time the panel is enabled,
 * and clears it again on disable. OnEnable counts the awards by whether their ranking is zero,
 * sizes the bottom, center and top sections from those two counts, and then adds one
 * RewardItemPrefab row per award under competitionReward or rankReward, highlighting the rows
 * whose condition the player has met. The two row-position counters grow during OnEnable and go
 * back to zero in OnDisable, when the spawned rows are destroyed, so enable and disable must
 * alternate or new rows stack on stale offsets. Update reapplies the anchors on both containers
 * every frame.
 */
using UnityEngine;
using UI;
using System;

public class CompetitionDetailLeftPartController : MonoBehaviour {
	public UILabel competitionName;
	public UILabel leftTime;
	public GameObject top;
	public GameObject center;
	public GameObject bottom;
	
	public GameObject competitionReward;
	public GameObject rankReward;
	public UILabel accessPermission;
	public UILabel myRank;
	
	/// <summary>
	/// Counts from SetTwoRewardCount: awards with ranking 0 go to the competition total, and every
	/// other award goes to the rank total.
	/// </summary>
	private int competitionRewardCount;
	private int rankRewardCount;
	/// <summary>
	/// Next free row slot in each container; OnEnable advances them and only OnDisable resets them.
	/// </summary>
	private int competitionItemPos;
	private int rankItemPos;

    

	 private void SetTwoRewardCount(){
		competitionRewardCount = 0;
		rankRewardCount = 0;
		for(int i = 0; i < GameData.selectedComp.award.Length; i++){
			if(GameData.selectedComp.award[i].ranking == 0){
				competitionRewardCount++;
			}else{
				rankRewardCount++;
			}
		}
	}
	
	/// <summary>
	/// Reapplies the anchors of the two containers every frame so they follow the section sizes set
	/// in OnEnable.
	/// </summary>
	void Update(){
		foreach(UIWidget w in competitionReward.GetComponents<UIWidget>()){
			w.UpdateAnchors();
		}
		
		foreach(UIWidget w in rankReward.GetComponents<UIWidget>()){
			w.UpdateAnchors();
		}
	}

	void OnEnable(){
		if(GameData.selectedComp == null){
			return;
		}
		
		// Must run before the anchor math below, because each section height is derived from these
		// counts.
		SetTwoRewardCount();


		competitionName.text = "   " + GameData.selectedComp.actName;
		leftTime.text = getLeftTime();
		// Each section is 50 per row plus one extra 50, with 5 between rows: 50*(n+1)+5*n. With 2
		// rank awards that is 150+10 = 160, so the bottom section spans 0 to 160 above the
		// parent's bottom edge.
		bottom.GetComponent<UIWidget>().topAnchor.Set(0f, (50*(rankRewardCount+1)+5*rankRewardCount));
		bottom.GetComponent<UIWidget>().bottomAnchor.Set(0, 0);

		// The center section sits 5 above the bottom one. With 2 rank awards and 1 competition
		// award (50*2+5 = 105), it spans 165 to 270.
		center.GetComponent<UIWidget>().topAnchor.Set(0f, (50*(rankRewardCount+1)+5*rankRewardCount)+5+(50*(competitionRewardCount+1)+5*competitionRewardCount));
		center.GetComponent<UIWidget>().bottomAnchor.Set(0f, (50*(rankRewardCount+1)+5*rankRewardCount)+5);
		
	    


		// The top section starts 5 above the center and is 100 tall, so in the same example it
		// spans 275 to 375.
		top.GetComponent<UIWidget>().topAnchor.Set(0f, (50*(rankRewardCount+1)+5*rankRewardCount)+5+(50*(competitionRewardCount+1)+5*competitionRewardCount)+105);
		top.GetComponent<UIWidget>().bottomAnchor.Set(0f, (50*(rankRewardCount+1)+5*rankRewardCount)+5+(50*(competitionRewardCount+1)+5*competitionRewardCount)+5);

        


		// Section sizes are already set at this point, but with no connection the method returns
		// before any reward rows are built or the rank label is filled.
		if(!Interface.isNetworkConnected()) {
            DialogRootController.instance.ShowDialog(DialogType.NoConnection);
			return;
		}

		// A ranking of 0 means the player is unranked and shows fixed text instead of a number.
		if(GameData.selectedComp.playerRanking == 0){
			myRank.text = "未排名";
		}else{
			myRank.text = GameData.selectedComp.playerRanking + "";	
		}

		GameObject rewardItem;
		for(int i = 0; i < GameData.selectedComp.award.Length; i++){
			CompetitionReward award = GameData.selectedComp.award[i];
			if(award.ranking == 0){
				rewardItem = NGUITools.AddChild(competitionReward, (GameObject) Resources.Load("RewardItemPrefab"));
				RewardItemPrefab item = rewardItem.GetComponent<RewardItemPrefab>();
				
				rewardItem.GetComponent<UIWidget>().SetAnchor(competitionReward, 0, 0, 0, 0);
				// Rows are 50 tall on a 55 step, so slot 0 spans 0 to 50 and slot 1 spans 55 to
				// 105.
				rewardItem.GetComponent<UIWidget>().bottomAnchor.Set(0f, 55*competitionItemPos);
				rewardItem.GetComponent<UIWidget>().topAnchor.Set(0f, 55*competitionItemPos+50);
				competitionItemPos += 1;
				
				// Starts both background parts at alpha 50/255, the dim state; a met condition
				// below raises them to 204/255.
				for(int k=0; k<= 1 ;k++){
					rewardItem.GetComponent<RewardItemPrefab>().background[k].color = new Color(85f/255, 140f/255, 235f/255, 50f/255);
				}

				switch(award.condition){
                    
					case 0 :
						// Condition 0 counts as met when the player has any ranking above zero.
						if(GameData.selectedComp.playerRanking > 0){
							for(int j=0; j<= 1 ;j++){
								rewardItem.GetComponent<RewardItemPrefab>().background[j].color = new Color(85f/255, 140f/255, 235f/255, 204f/255);
							}
						}
                        break;
					case 1 :
						if(GameData.selectedComp.isFirst > 0){
							for(int j=0; j <= 1;j++){
								rewardItem.GetComponent<RewardItemPrefab>().background[j].color = new Color(85f/255, 140f/255, 235f/255, 204f/255);
							}
						}
                        break;
					case 2 :
						// Condition 2 is met when a time is recorded (non-zero) and it is no
						// greater than timebefore, e.g. a record of 58.2 against "60". float.Parse
						// throws a FormatException if timebefore is not numeric.
						if(GameData.selectedComp.recordTime <= (float.Parse(award.timebefore)) && GameData.selectedComp.recordTime != 0f){
							for(int j = 0; j<=1 ;j++){
								rewardItem.GetComponent<RewardItemPrefab>().background[j].color = new Color(85f/255, 140f/255, 235f/255, 204f/255);
							}
						}
                        break;
                    default:
                        break;

                }
	
                // The three requirement labels come from the condition-keyed helpers below, which
                // map any unknown condition to the same text as condition 0.
                item.rewardIcon.spriteName = CommonUtil.getRewardSpriteName(award.awardtype, award.awardcount);
                item.basicRequirement.text = getBasicRequriement(award.condition);
				item.basicRequirementText.text = getBasicRequriementText(award.condition, award.timebefore);
                item.reward.text = CommonUtil.getRewardByType(award.awardtype, award.awardcount);
                item.detailRequirement.text = getDetailRequirementForCompetitionReward(award.condition);
			}else{
				rewardItem = NGUITools.AddChild(rankReward, (GameObject) Resources.Load("RewardItemPrefab"));
				RewardItemPrefab item = rewardItem.GetComponent<RewardItemPrefab>();
				
				// The bottom and top anchors set right after this call replace the vertical
				// offsets given here.
				rewardItem.GetComponent<UIWidget>().SetAnchor(rankReward, 0, 0, 0, 50);
				rewardItem.GetComponent<UIWidget>().bottomAnchor.Set(0f, 55*rankItemPos);
				rewardItem.GetComponent<UIWidget>().topAnchor.Set(0f, 55*rankItemPos+50);
				rankItemPos += 1;
				
				// A rank reward is met when the player is ranked and at or above its cutoff; for
				// example, rank 2 meets a top-3 award, and rank 0 (unranked) meets none.
				if(GameData.selectedComp.playerRanking <= award.ranking && GameData.selectedComp.playerRanking != 0){
					for(int j=0; j<= 1 ;j++){
						rewardItem.GetComponent<RewardItemPrefab>().background[j].color = new Color(85f/255, 140f/255, 235f/255, 204f/255);
					}
				}else{
					for(int j=0; j<= 1 ;j++){
						rewardItem.GetComponent<RewardItemPrefab>().background[j].color = new Color(85f/255, 140f/255, 235f/255, 50f/255);
					}
				}

				item.rewardIcon.spriteName = CommonUtil.getRewardSpriteName(award.awardtype, award.awardcount);
				item.basicRequirement.text = "前";
				item.basicRequirementText.text = award.ranking + "";
				item.reward.text = CommonUtil.getRewardByType(award.awardtype, award.awardcount);
				item.detailRequirement.text = getDetailRequirementForRankReward(award.ranking);
			}
		}
		
		accessPermission.text = CommonUtil.getAccessPermissionBypermissionCode(GameData.selectedComp.limits);
		
		// Forces an immediate anchor pass so the new rows are laid out in this frame rather than
		// waiting for Update.
		foreach(UIWidget w in competitionReward.GetComponents<UIWidget>()){
			w.UpdateAnchors();
		}
		
		foreach(UIWidget w in rankReward.GetComponents<UIWidget>()){
			w.UpdateAnchors();
		}
		
		// Once the rows are built, the rank view is shown again if ShowCompetitionListButton
		// reports it was entered.
		if(ShowCompetitionListButton.instance.isEnter){
			ShowCompetitionListButton.instance.ShowRank();
		}
		
	}

	/// <summary>
	/// Resets the slot counters and destroys every spawned row so the next OnEnable starts from
	/// slot 0 in empty containers.
	/// </summary>
	void OnDisable(){
		competitionItemPos = 0;
		rankItemPos = 0;
		foreach(Transform t in competitionReward.transform){
			Destroy(t.gameObject);
		}
		
		foreach(Transform t in rankReward.transform){
			Destroy(t.gameObject);
		}
	}
	
	private int getRewardRankCount(int nowCompetitionPos){
		return 0;
	}
	
	/// <summary>
	/// Subtracts the local clock from EndTime and formats the resulting TimeSpan with
	/// UIInfo.GetFullFormatTime.
	/// </summary>
	private string getLeftTime(){
		return "比赛剩余 " + UI.UIInfo.GetFullFormatTime(GameData.selectedComp.EndTime - DateTime.Now);
	}
	
	/// <summary>
	/// Gives the leading word of a competition reward's requirement label for conditions 0, 1 and
	/// 2, and falls back to the condition 0 text.
	/// </summary>
	private string getBasicRequriement(int condition){
		string result;
		switch(condition){
			case 0 :
				result = "完成";
				break;
			case 1 :
				result = "夺得";
				break;
			case 2 :
				result = "时间";
				break;
			default :
				result = "完成";
				break;
		}

		return result;
	}

	/// <summary>
	/// Gives the second part of that label; for condition 2 it parses timebefore as seconds and
	/// formats it with CommonUtil.GetFormatTime.
	/// </summary>
	private string getBasicRequriementText(int condition, string timebefore){
		string result;
		switch(condition){
        case 0:
            result = "比赛";
		    break;
        case 1:
            result = "第一";
		    break;
        case 2:
            result = CommonUtil.GetFormatTime(float.Parse(timebefore));
		    break;
        default:
            result = "比赛";
		    break;
		}
		return result;
	}
	
	private string getDetailRequirementForCompetitionReward(int condition){
	    string result;
		switch(condition){
        case 0:
            result = "完成比赛赢得奖励";
		    break;
        case 1:
            result = "以第一名的成绩完成比赛";
		    break;
        case 2:
            result = "在规定时间内完成比赛";
		    break;
        default:
            result = "完成比赛赢得奖励";
		    break;
		}
		return result;
	}
	
	/// <summary>
	/// Builds the rank reward description around the cutoff; a ranking of 3 puts 3 into the
	/// sentence.
	/// </summary>
	private string getDetailRequirementForRankReward(int ranking){
		return "以前 " + ranking + " 名的成绩获得资格！";
	}


}
