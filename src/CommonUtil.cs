using UnityEngine;
using UI;

/// <summary>
/// Saved values and the texts shared by several dialogs.
/// </summary>
public static class CommonUtil {
    /// <summary>
    /// Reward type ids past LotteryAwardType: for a motor the count is the motor id, for a season
    /// the number of seasons.
    /// </summary>
    public const int MotorReward = 12;
    public const int SeasonReward = 13;

    public static int GetDataInt(string key, int defaultValue) {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    public static void SetDataInt(string key, int value, bool save) {
        PlayerPrefs.SetInt(key, value);
        if (save) {
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// "mm:ss.ff", e.g. 90 gives "01:30.00".
    /// </summary>
    public static string GetFormatTime(float seconds) {
        int minutes = (int)(seconds / 60);
        return minutes.ToString("00") + ":" + (seconds - minutes * 60).ToString("00.00");
    }

    public static string getRewardSpriteName(int type, int count) {
        switch (type) {
            case MotorReward:
                return UIInfo.GetMotorIconName(count);
            case SeasonReward:
                return "Icon_UI_Season";
            default:
                return UIInfo.GetPropWeaponSpriteNameByLotteryType((LotteryAwardType)type);
        }
    }

    public static string getRewardByType(int type, int count) {
        switch (type) {
            case MotorReward:
                return MotorShowController.instance.GetMotorDataFromBack(count).motorName;
            case SeasonReward:
                return "前" + count + "个赛季";
            default:
                return UIInfo.GetPropWeaponLabelByLotteryType((LotteryAwardType)type) + "x" + count;
        }
    }

    /// <summary>
    /// limits is the lowest motor grade allowed, 0-5 as D-R; other values show D.
    /// </summary>
    public static string getAccessPermissionBypermissionCode(int limits) {
        string grades = "DCBASR";
        char grade = limits >= 0 && limits < grades.Length ? grades[limits] : 'D';
        return grade + "级及以上赛车";
    }
}
