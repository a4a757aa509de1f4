using UnityEngine;

public class WeaponSelectController : MonoBehaviour {
    public static WeaponSelectController instance;
    public WeaponData[] weapons;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Shows and selects the first weapon with count left or forever.
    /// </summary>
    public void UpdateSelectedWeapon() {
        for (int i = 0; i < GameData.weaponDatas.Length; i++) {
            if (GameData.weaponDatas[i].weaponCount > 0 || GameData.weaponDatas[i].isForever) {
                GameData.weaponShowIndex = i;
                GameData.selectedWeapon = GameData.weaponDatas[i];
                return;
            }
        }
    }
}
