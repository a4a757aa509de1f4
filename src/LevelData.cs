/// <summary>
/// Serializable level record: indexes, lock and new flags, unlock needs and countdown count.
/// </summary>
[System.Serializable]
public class LevelData {
    public int seasonIndex;
    public int levelIndex;
    public bool isLock;
    public bool isNew;
    public int lockNeedStarNum;
    public CostInfo unLockCost;
    public int CountDownTime;
}
