/// <summary>
/// Opens the purchase popups for a prop that has run out.
/// </summary>
public class DynamicPropController {
    public static DynamicPropController instance = new DynamicPropController();

    public void ShowDyanmicProp(int index) {
        DialogRootController.instance.ShowDialog(DialogType.DynamicProp);
    }

    public void ShowDyanmicMissileProp(int index) {
        DialogRootController.instance.ShowDialog(DialogType.MissileDeficiency);
    }
}
