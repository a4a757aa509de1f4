/*
 * Opens the exchange input dialog through the dialog root when clicked.
 */
using UnityEngine;

public class ExchangeButton : MonoBehaviour {

    void OnClick()
    {
        DialogRootController.instance.ShowDialog(DialogType.ExchangeInput);
    }
}
