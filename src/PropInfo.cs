/// <summary>
/// Serializable pair of a PropType and an integer value.
/// </summary>
[System.Serializable]
public class PropInfo {
    public PropType type;
    public int value;
}
