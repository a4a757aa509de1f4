/// <summary>
/// Serializable pair of a TaskType and its exeCount number.
/// </summary>
[System.Serializable]
public class LevelTask {
    public TaskType type;
    public int exeCount;
}
