/*
 * Opens the ValueSpree dialog when clicked.
 */
using UnityEngine;

public class ValueSpreeButton : MonoBehaviour {

	public void OnClick(){
		DialogRootController.instance.ShowDialog(DialogType.ValueSpree);
	}
}
