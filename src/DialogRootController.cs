using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the dialogs, indexed by DialogType, and a stack of the shown ones.
/// </summary>
public class DialogRootController : MonoBehaviour {
    public static DialogRootController instance;
    public GameObject[] dialogs;

    private Stack<DialogType> shown = new Stack<DialogType>();

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Pushes before activating, because a dialog's OnEnable may close itself.
    /// </summary>
    public void ShowDialog(DialogType type) {
        shown.Push(type);
        dialogs[(int)type].SetActive(true);
    }

    public void CloseDialog() {
        if (shown.Count == 0) {
            return;
        }
        dialogs[(int)shown.Peek()].SetActive(false);
        shown.Pop();
    }
}
