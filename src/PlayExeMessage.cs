using UnityEngine;

/// <summary>
/// The player's side of the race.
/// </summary>
public class PlayExeMessage : MonoBehaviour {
    public static PlayExeMessage instance;
    public int nitro;
    public bool isShield;
    public int knockedCount;

    void Awake() {
        instance = this;
    }

    /// <summary>
    /// Counts the shield cooldown down to 0 in seconds.
    /// </summary>
    void Update() {
        if (GameData.useShieldCDTime > 0f) {
            GameData.useShieldCDTime -= Time.deltaTime;
            if (GameData.useShieldCDTime < 0f) {
                GameData.useShieldCDTime = 0f;
            }
        }
    }

    public void UseAddNitro() {
        nitro += 100;
    }

    public void UseShield() {
        isShield = true;
        GameData.useShieldCDTime = 20;
    }

    public void UseMissile() {
        knockedCount++;
    }

    public void UseWeapon() {
        knockedCount++;
    }
}
