using System.Collections.Generic;

public class DynamicDiamondController {
    public static DynamicDiamondController instance = new DynamicDiamondController();
    public List<DynamicDiamondData> diamondDatas = new List<DynamicDiamondData>();

    public DynamicDiamondData GetDiamondDataById(int id) {
        return diamondDatas.Find(d => d.id == id);
    }

    public DynamicDiamondData GetDiamondDataByPayValue(int value) {
        return diamondDatas.Find(d => d.costInfo.value == value);
    }

    /// <summary>
    /// The pack with the largest count below count, or the pack of that count at the end.
    /// </summary>
    public DynamicDiamondData GetSmallerThan(int count) {
        DynamicDiamondData result = null;
        foreach (DynamicDiamondData d in diamondDatas) {
            if (d.count < count && (result == null || d.count > result.count)) {
                result = d;
            }
        }
        return result ?? diamondDatas.Find(d => d.count == count);
    }

    /// <summary>
    /// The pack with the smallest count above count, or the pack of that count at the end.
    /// </summary>
    public DynamicDiamondData GetBiggerThan(int count) {
        DynamicDiamondData result = null;
        foreach (DynamicDiamondData d in diamondDatas) {
            if (d.count > count && (result == null || d.count < result.count)) {
                result = d;
            }
        }
        return result ?? diamondDatas.Find(d => d.count == count);
    }
}
