/// <summary>
/// Serializable season record: index, lock flag, unlock cost and its levels.
/// </summary>
[System.Serializable]
public class SeasonData {
    public int seasonIndex;
    public bool isLock;
    public CostInfo unlockCost;
    public LevelData[] levelDatas;
}
