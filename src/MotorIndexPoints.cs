using UnityEngine;

/// <summary>
/// One point per shown motor; the selected one is opaque.
/// </summary>
public class MotorIndexPoints : MonoBehaviour {
    public static MotorIndexPoints instance;
    public UISprite[] points;

    void Awake() {
        instance = this;
    }

    public void updateSelectedPoints() {
        for (int i = 0; i < points.Length; i++) {
            points[i].gameObject.SetActive(i < MotorShowController.instance.Motors.Length);
            points[i].alpha = i == MotorShowController.instance.selectedIndex ? 1f : 0.3f;
        }
    }
}
