using System;

/// <summary>
/// Login days, as days since 1970, saved through CommonUtil. Weeks count from the first login.
/// </summary>
public class RewardDate {
    private static RewardDate instance;

    private int today;
    private int first;
    private int count;

    public static RewardDate sharedInstance() {
        if (instance == null) {
            instance = new RewardDate();
        }
        return instance;
    }

    /// <summary>
    /// Records today's login: a new day in the same week adds one, a new week starts again at 1.
    /// </summary>
    private RewardDate() {
        today = (int)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalDays;
        first = CommonUtil.GetDataInt("FirstLoginDay", -1);
        count = CommonUtil.GetDataInt("LoginCount", 0);
        int last = CommonUtil.GetDataInt("LastLoginDay", -1);
        if (first < 0) {
            first = today;
            count = 1;
        } else if (last != today) {
            count = (last - first) / 7 == (today - first) / 7 ? count + 1 : 1;
        }
        CommonUtil.SetDataInt("FirstLoginDay", first, true);
        CommonUtil.SetDataInt("LastLoginDay", today, true);
        CommonUtil.SetDataInt("LoginCount", count, true);
    }

    public int getCurrentWeek() {
        return (today - first) / 7 + 1;
    }

    public int getLoginCount() {
        return count;
    }
}
