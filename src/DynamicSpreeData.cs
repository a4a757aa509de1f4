using System.Collections.Generic;

/// <summary>
/// A gift pack offered at a point of the game.
/// </summary>
[System.Serializable]
public class DynamicSpreeData {
    public int pointIndex;
    public SpreeCostType costType;
    public bool isConvert;
    public List<DynamicSpreeItem> contents;

    public bool hasSeason() {
        return contents.Exists(c => c.isSeason());
    }
}
