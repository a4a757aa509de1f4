/// <summary>
/// Serializable holder of a LevelDatas array.
/// </summary>
[System.Serializable]
public class SeasonDatas {
    public LevelDatas[] levelDatas;
}
