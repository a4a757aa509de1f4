using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the menus, indexed by MenuType, and the layer that blocks clicks during animations.
/// </summary>
public class MenuRootController : MonoBehaviour {
    public static MenuRootController instance;
    public GameObject[] menus;
    public GameObject unClickLayer;

    private List<MenuType> shown = new List<MenuType>();

    void Awake() {
        instance = this;
    }

    public void ShowMenu(MenuType type) {
        menus[(int)type].SetActive(true);
        shown.Add(type);
    }

    public void ClearMenu() {
        foreach (MenuType type in shown) {
            menus[(int)type].SetActive(false);
        }
        shown.Clear();
    }

    /// <summary>
    /// The last menu shown, or the first MenuType when none is.
    /// </summary>
    public MenuType currentType() {
        return shown.Count == 0 ? default(MenuType) : shown[shown.Count - 1];
    }

    public void SetUnClickLayer() {
        unClickLayer.SetActive(true);
    }

    public void SetClickLayer() {
        unClickLayer.SetActive(false);
    }
}
