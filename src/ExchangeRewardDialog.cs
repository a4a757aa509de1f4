/*
 * Adds one grid item per exchange reward each time the dialog is enabled, then resets the scroll
 * bar. Items are destroyed on disable so reopening does not duplicate them.
 */
using UnityEngine;

public class ExchangeRewardDialog : MonoBehaviour {
    public GameObject grid;
    public UIProgressBar barScorll;

    private GameObject gridItem;

    void OnEnable()
    {
        for (int i = 0; i < CompetitionController.instance.exchangeRewards.Count; ++i )
        {
            gridItem = NGUITools.AddChild(grid, (GameObject)Resources.Load("FinishedRewardItem"));
            // A reward's text form holds the type in its first character, read as a hex digit, and
            // the count in the rest. For example, 3150 gives type 3 and count 150.
            int itemType = int.Parse(CompetitionController.instance.exchangeRewards[i].ToString().Substring(0, 1),System.Globalization.NumberStyles.AllowHexSpecifier);
            string itemCount = CompetitionController.instance.exchangeRewards[i].ToString();
            itemCount = itemCount.Remove(0, 1);
            gridItem.GetComponent<FinishedRewardItem>().rewardIcon.spriteName = CommonUtil.getRewardSpriteName(itemType, CompetitionController.instance.exchangeRewardsArray[itemType]);
            gridItem.GetComponent<FinishedRewardItem>().reward.text = itemCount;
        }
        grid.GetComponent<UIBetterGrid>().SortBasedOnScrollMovement();

        barScorll.value = 0;
    }

    void OnDisable()
    {
        foreach (Transform child in grid.transform)
        {
            Destroy(child.gameObject);
        }
    }
}
