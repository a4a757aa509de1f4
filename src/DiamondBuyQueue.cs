using System;
using UI;

/// <summary>
/// Keeps an unlock that the saved diamonds could not pay, and runs it again once a diamond pack
/// makes it affordable.
/// </summary>
public class DiamondBuyQueue {
    public static DiamondBuyQueue instance = new DiamondBuyQueue();

    private Action waiting;
    private int waitingCost;

    public void AddBuySeason(int cost, UnLockSeasonButton button) {
        Keep(cost, button.UnLockSeason);
    }

    public void AddBuyLevel(int cost, UnLockLevelButton button) {
        Keep(cost, button.OnClick);
    }

    /// <summary>
    /// Called when a diamond pack is paid; the kept buy is dropped before it runs.
    /// </summary>
    public void BuyWaiting() {
        if (waiting != null && CommonUtil.GetDataInt("DiamondCount", 20) >= waitingCost) {
            Action buy = waiting;
            waiting = null;
            buy();
        }
    }

    private void Keep(int cost, Action buy) {
        waiting = CommonUtil.GetDataInt("DiamondCount", 20) < cost ? buy : null;
        waitingCost = cost;
    }
}
