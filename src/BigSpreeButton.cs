/*
 * Opens the big spree dialog through the shared dialog root when clicked.
 */
using UnityEngine;

public class BigSpreeButton : MonoBehaviour {

    public void OnClick()
    {
        DialogRootController.instance.ShowDialog(DialogType.BigSpree);
    }
}
