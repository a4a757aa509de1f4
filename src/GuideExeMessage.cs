using UnityEngine;

/// <summary>
/// Shows one guide step at a time, indexed by GuideType.
/// </summary>
public class GuideExeMessage : MonoBehaviour {
    public static GuideExeMessage instance;
    public GameObject[] guides;

    private GuideType? current;

    void Awake() {
        instance = this;
    }

    public void ShowGuide(GuideType type) {
        guides[(int)type].SetActive(true);
        current = type;
    }

    public void CloseGuide() {
        if (current == null) {
            return;
        }
        guides[(int)current.Value].SetActive(false);
        current = null;
    }
}
