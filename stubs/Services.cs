// Stand-ins for the services the game talks to: the analytics (GameAnalytics, TalkingDataAnalytics),
// the game's server (GameServer) and the ad service (PopupAdsController). Each logs what it is told.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GameAnalytics
{
    public static void EventAnaytics(string eventName) => Debug.Log("GameAnalytics event: " + eventName);
    public static void BuyPropAnaytics(string item, CostType type, int value) => Debug.Log("GameAnalytics buy: " + item + " " + value + " " + type);
    public static void UsePropAnaytics(string item, CostType type, int value) => Debug.Log("GameAnalytics use: " + item + " " + value + " " + type);
}

public static class TalkingDataAnalytics
{
    public static void ItemPurchase(string item, int count, CostInfo cost) => Debug.Log("TalkingData purchase: " + item + " x" + count + " for " + cost.value + " " + cost.type);
    public static void ItemPurchase(PropType item, int count, CostInfo cost) => ItemPurchase(item.ToString(), count, cost);
    public static void ItemUse(string item) => Debug.Log("TalkingData use: " + item);
    public static void ItemUse(PropType item) => ItemUse(item.ToString());
}

/// <summary>The game's server: logs each request and replies true.</summary>
public static class GameServer
{
    public static void Post(string request, Action<bool> reply)
    {
        Debug.Log("GameServer: " + request);
        reply(true);
    }
}

public enum PopupAdsPos { PopupDialog }

public class PopupAdsController
{
    public static PopupAdsController instance = new PopupAdsController();
    /// <summary>Each ad's position; empty unless set.</summary>
    public List<PopupAdsPos> ads = new List<PopupAdsPos>();

    public int GetAdsCount(PopupAdsPos pos) => ads.Count(a => a == pos);
    public void DeleteUselessImage() => Debug.Log("PopupAds: useless images deleted");
}
