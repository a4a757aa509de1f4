using UnityEngine;

/// <summary>
/// One reward row of the competition details.
/// </summary>
[RequireComponent(typeof(UIWidget))]
public class RewardItemPrefab : MonoBehaviour {
    public UISprite[] background = new UISprite[2];
    public UISprite rewardIcon;
    public UILabel basicRequirement;
    public UILabel basicRequirementText;
    public UILabel reward;
    public UILabel detailRequirement;
}
