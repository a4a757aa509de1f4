/*
 * Fills the weekly sign-in reward title with the current week number and login count at Start.
 */
using UnityEngine;

public class RewardDialog : MonoBehaviour {
    public UILabel title;
    public UILabel count;

	// Use this for initialization
	void Start () {
        title.text = "第" + RewardDate.sharedInstance().getCurrentWeek() + "周签到奖励";
        count.text = RewardDate.sharedInstance().getLoginCount().ToString();
	}
}
