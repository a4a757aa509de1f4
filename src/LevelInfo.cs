using UnityEngine;
using UI;

public class LevelInfo : MonoBehaviour {
    public GameObject lockIcon;
    public UnLockLevelButton unLockLevelButton;

    /// <summary>
    /// Scales the lock icon to 0; iTween then calls UnLockAnimationEnd.
    /// </summary>
    public void ShowUnLockAnimation() {
        iTween.ScaleTo(lockIcon, iTween.Hash("x", 0f, "y", 0f, "time", 0.5f, "oncomplete", "UnLockAnimationEnd", "oncompletetarget", gameObject));
    }

    public void UnLockAnimationEnd() {
        lockIcon.SetActive(false);
        unLockLevelButton.EndAnimation();
    }
}
