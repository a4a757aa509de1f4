/// <summary>
/// Serializable record holding only a lock flag.
/// </summary>
[System.Serializable]
public class LevelDatas {
    public bool isLock;
}
