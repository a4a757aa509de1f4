/*
 * Static fields shared by every script; all start as null, zero or false except GrayedColor.
 * Interface writes diamondCount, isUpdateTipSee and the propCount of propDatas entries here, and
 * the example and tests assign selectedLevel, propDatas and selectedComp before building screens.
 */
using UnityEngine;

/// <summary>
/// The game's loaded state; the host sets it, as the game's loader would.
/// </summary>
public static class GameData {
    public static CompetitionData selectedComp;
    public static LevelData selectedLevel;
    public static WeaponData selectedWeapon;
    public static SeasonData[] seasonDatas;
    public static WeaponData[] weaponDatas;
    public static PropData[] propDatas;
    public static int diamondCount;
    public static int allStarCount;
    public static int weaponShowIndex;
    public static float useShieldCDTime;
    public static bool isInGuideScene;
    public static bool isButtonMode;
    public static bool isShowMenuGuide;
    public static bool isPlayAnimation;
    public static bool isUpdateTipSee;
    public static bool isStartToPlay;
    public static bool isWarning;
    public static bool useMissileEnable;
    /// <summary>
    /// Mid grey, fully opaque.
    /// </summary>
    public static Color GrayedColor = new Color(0.5f, 0.5f, 0.5f, 1f);
}
