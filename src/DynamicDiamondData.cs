/// <summary>
/// A diamond pack: count diamonds for costInfo.
/// </summary>
[System.Serializable]
public class DynamicDiamondData {
    public int id;
    public int count;
    public CostInfo costInfo;

    public void Cost() {
        costInfo.Cost(null, paid => {
            CommonUtil.SetDataInt("DiamondCount", CommonUtil.GetDataInt("DiamondCount", 20) + count, true);
            DiamondBuyQueue.instance.BuyWaiting();
        });
    }
}
