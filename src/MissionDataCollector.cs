public static class MissionDataCollector {
    /// <summary>
    /// Adds n to the saved "MissionBuyProp".
    /// </summary>
    public static void CollectBuyProp(int n) {
        CommonUtil.SetDataInt("MissionBuyProp", CommonUtil.GetDataInt("MissionBuyProp", 0) + n, true);
    }
}
