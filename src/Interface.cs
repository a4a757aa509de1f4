/*
 * Every public call first updates GameData and the saved ints, then posts a space-separated
 * request to GameServer. The counts passed in replace the stored totals rather than being added to
 * them. A failed reply leaves those local changes in place, and cb may be null.
 */
using System;
using UnityEngine;

/// <summary>
/// Client of the game's server. Each call sets GameData and saves the values given, then posts the
/// request; the reply goes to the callback when there is one.
/// </summary>
public static class Interface {
    /// <summary>
    /// True for every reachability value except NotReachable.
    /// </summary>
    public static bool isNetworkConnected() {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static void UnlockSeason(int season, int diamondCount, Action<bool> cb) {
        SetDiamond(diamondCount);
        // For example, UnlockSeason(2, 40, cb) saves 40 diamonds and posts "UnlockSeason 2 40".
        Post("UnlockSeason " + season + " " + diamondCount, cb);
    }

    public static void UnlockCheckpoint(int season, int level, int diamondCount, Action<bool> cb) {
        SetDiamond(diamondCount);
        // Runs after SetDiamond, so an out-of-range season or level throws with the diamond count
        // already saved and nothing posted.
        UserAllInfo.allInfo.seasonDatas[season].levelDatas[level].isLock = false;
        Post("UnlockCheckpoint " + season + " " + level + " " + diamondCount, cb);
    }

    public static void PropCountChange(int index, int count, Action<bool> cb) {
        SetProp(index, count);
        Post("PropCountChange " + index + " " + count, cb);
    }

    public static void DiamondBuyProp(int index, int propCount, int diamondCount, Action<bool> cb) {
        SetProp(index, propCount);
        SetDiamond(diamondCount);
        Post("DiamondBuyProp " + index + " " + propCount + " " + diamondCount, cb);
    }

    public static void UpdateTipseeChange(bool see, Action<bool> cb) {
        GameData.isUpdateTipSee = see;
        CommonUtil.SetDataInt("UpdateTipSee", see ? 1 : 0, true);
        Post("UpdateTipseeChange " + see, cb);
    }

    private static void SetDiamond(int diamondCount) {
        GameData.diamondCount = diamondCount;
        CommonUtil.SetDataInt("DiamondCount", diamondCount, true);
    }

    private static void SetProp(int index, int count) {
        GameData.propDatas[index].propCount = count;
        // Index 7 writes the key Prop7Count, which the example seeds; an index outside
        // GameData.propDatas throws before anything is saved.
        CommonUtil.SetDataInt("Prop" + index + "Count", count, true);
    }

    private static void Post(string request, Action<bool> cb) {
        GameServer.Post(request, ok => { if (cb != null) cb(ok); });
    }
}
