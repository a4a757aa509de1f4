using UnityEngine;

/// <summary>
/// One item of the exchange reward grid.
/// </summary>
public class FinishedRewardItem : MonoBehaviour {
    public UISprite rewardIcon;
    public UILabel reward;
}
