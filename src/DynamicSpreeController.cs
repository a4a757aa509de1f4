using System.Collections.Generic;

public class DynamicSpreeController {
    public static DynamicSpreeController instance = new DynamicSpreeController();
    public List<DynamicSpreeData> spreeDatas = new List<DynamicSpreeData>();

    private DynamicSpreeData selected;

    /// <summary>
    /// Of the sprees at point, shows the first (step 0) or the one step after the selected one;
    /// nothing when there is none.
    /// </summary>
    public void ShowSpreeByPointIndex(int point, int step) {
        List<DynamicSpreeData> list = spreeDatas.FindAll(s => s.pointIndex == point);
        int i = step == 0 ? 0 : list.IndexOf(selected) + step;
        if (i >= 0 && i < list.Count) {
            selected = list[i];
            DialogRootController.instance.ShowDialog(DialogType.DynamicSpree);
        }
    }

    public DynamicSpreeData GetSeletedData() {
        return selected;
    }

    public int GetCurrentShowPointIndex() {
        return selected.pointIndex;
    }
}
