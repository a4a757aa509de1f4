/// <summary>
/// Serializable prop record: owned count, purchase cost and type info.
/// </summary>
[System.Serializable]
public class PropData {
    public int propCount;
    public CostInfo buyCost;
    public PropInfo propInfo;
}
