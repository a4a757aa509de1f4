/*
 * Static helpers for the UI layer with no state of their own. They turn grades, level types, map
 * ids, tasks, props, lottery awards and cost types into sprite names or Chinese display text. They
 * also convert between experience and player level and between Unix seconds and local DateTime,
 * check strings, build the nickname and open server-driven dialogs. The mapping helpers give a
 * fixed default or an empty string for values they do not list.
 */
using System;
using UnityEngine;

namespace UI{
    public class UIInfo
    {
        /// <summary>
        /// Grades 0 to 5 map to D, C, B, A, S and R; any other grade, including negatives, falls
        /// back to D.
        /// </summary>
        public static void SetMotorGradeIcon(UISprite spr, int grade)
        {
            string str = "Icon_Motor_Grade_";
            switch (grade)
            {
                case 0:
                    str += "D";
                    break;
                case 1:
                    str += "C";
                    break;
                case 2:
                    str += "B";
                    break;
                case 3:
                    str += "A";
                    break;
                case 4:
                    str += "S";
                    break;
                case 5:
                    str += "R";
                    break;
                default:
                    str += "D";
                    break;
            }
            spr.spriteName = str;
        }
        /// <summary>
        /// Unlisted level types return an empty string, never null.
        /// </summary>
        public static string GetLevelGoalDesc(LevelType type)
        {
            string str = string.Empty;
            switch (type)
            {
                case LevelType.Classic:
                    str = "以最快速度甩开对手到达终点！";
                    break;
                case LevelType.Fence:
                    str = "以最短的时间躲避赛道上的所有障碍到达终点！";
                    break;
                case LevelType.Knockout:
                    str = "倒计时结束前击败所有对手获得第一名！";
                    break;
                case LevelType.Guide:
                    str = "欢迎来到暴力摩托的世界！";
                    break;
                case LevelType.CompetitionClassic:
                    str = "排名越高奖励越丰厚！";
                    break;
                case LevelType.CompetitionFence:
                    str = "躲避所有障碍到达终点，用时越短，排名越高！";
                    break;
                case LevelType.MultiplayerClassic:
                    str = "以最好的排名获取属于你的奖励！";
                    break;
                case LevelType.MultiplayerKnockout:
                    str = "干掉所有的对手赢取最终的奖励！";
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Same fallback as GetLevelGoalDesc: unlisted types give an empty name.
        /// </summary>
        public static string GetLevelTypeName(LevelType type)
        {
            string str = string.Empty;
            switch (type)
            {
                case LevelType.Classic:
                    str = "经典竞速";
                    break;
                case LevelType.Fence:
                    str = "障碍模式";
                    break;
                case LevelType.Knockout:
                    str = "生存模式";
                    break;
                case LevelType.Guide:
                    str = "新手教程";
                    break;
                case LevelType.CompetitionClassic:
                    str = "竞速赛事";
                    break;
                case LevelType.CompetitionFence:
                    str = "障碍赛事";
                    break;
                case LevelType.MultiplayerClassic:
                    str = "多人竞速";
                    break;
                case LevelType.MultiplayerKnockout:
                    str = "多人淘汰";
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Map ids 0 to 17 each have their own icon; ids outside that range reuse Bridge_1.
        /// </summary>
        public static string GetLevelMapSpriteByMapId(int Id)
        {
            string str = "Icon_Map_";
            switch (Id)
            {
                case 0:
                    str += "Bridge_1";
                    break;
                case 1:
                    str += "Bridge_2";
                    break;
                case 2:
                    str += "Bridge_3";
                    break;
                case 3:
                    str += "City_1";
                    break;
                case 4:
                    str += "City_2";
                    break;
                case 5:
                    str += "City_3";
                    break;
                case 6:
                    str += "Snow_1";
                    break;
                case 7:
                    str += "Snow_2";
                    break;
                case 8:
                    str += "Dust_1";
                    break;
                case 9:
                    str += "Dust_2";
                    break;
                case 10:
                    str += "Mountain_1";
                    break;
                case 11:
                    str += "Mountain_2";
                    break;
                case 12:
                    str += "Snow_3";
                    break;
                case 13:
                    str += "Dust_3";
                    break;
                case 14:
                    str += "Mountain_3";
                    break;
                case 15:
                    str += "Space_1";
                    break;
                case 16:
                    str += "Space_2";
                    break;
                case 17:
                    str += "Space_3";
                    break;
                default:
                    str += "Bridge_1";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Builds NGUI colour-coded text: grey [A3A3A3] for the task label and green [00FF00] for
        /// its value, each closed by [-]. exeCount is a count for most tasks, a motor id for
        /// UseMotor, a weapon index for UseWeapon and a time for LimitTime. Unlisted task types
        /// return empty.
        /// </summary>
        public static string GetTaskInfo(LevelTask task)
        {
            string str = string.Empty;
            switch (task.type)
            {
                case TaskType.NoDamage:
                    str = "[A3A3A3]无损坏[-]";
                    break;
                case TaskType.Spiral:
                    str = "[A3A3A3]水平螺旋x[-][00FF00]" + task.exeCount + "[-]";
                    break;
                case TaskType.Roller:
                    str = "[A3A3A3]桶滚x[-][00FF00]" + task.exeCount + "[-]";
                    break;
                case TaskType.Knocked:
                    str = "[A3A3A3]击倒对手x[-][00FF00]" + task.exeCount + "[-]";
                    break;
                case TaskType.GetCoin:
                    str = "[A3A3A3]获得金币x[-][00FF00]" + task.exeCount + "[-]";
                    break;
                case TaskType.UseMotor:
                    // The motor lookup result is dereferenced directly, so the id must resolve to
                    // motor data.
                    str = "[A3A3A3]使用赛车[-][00FF00]<" + MotorShowController.instance.GetMotorDataFromBack(task.exeCount).motorName + ">[-]";
                    break;
                case TaskType.LimitTime:
                    str = "[A3A3A3]限时完成[-][00FF00]" + CommonUtil.GetFormatTime(task.exeCount) + "[-]";
                    break;
                case TaskType.UseWeapon:
                    // exeCount must be a valid index into the weapons list.
                    str = "[A3A3A3]使用武器[-][00FF00]<" + WeaponSelectController.instance.weapons[task.exeCount].weaponName + ">[-]";
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Value-based descriptions insert info.value directly; StartSprint with value 3 reads
        /// 开局冲刺3秒. An unlisted type returns the error text, not an empty string.
        /// </summary>
        public static string GetPropDescription(PropInfo info)
        {
            string str = string.Empty;
            switch (info.type)
            {
                case PropType.Roll:
                    str = "随机道具，可获得强力效果";
                    break;
                case PropType.StartSprint:
                    str = "开局冲刺" + info.value + "秒";
                    break;
                case PropType.Reserve:
                    str = "单局氮气储量翻倍";
                    break;
                case PropType.Shield:
                    str = "护盾：抵御一次伤害";
                    break;
                case PropType.RevivalSprint:
                    str = "重置后加速" + info.value + "秒";
                    break;
                case PropType.Performance:
                    str = "单局提升赛车所有属性" + info.value + "%";
                    break;
                case PropType.Missile:
                    str = "导弹：瞬间击倒对手";
                    break;
                case PropType.AddNitrogen:
                    str = "氮气瓶：立刻增加100点氮气值";
                    break;
                default:
                    str = "错误";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Inverse of GetMinExpByLevel: solves 15·L(L+1)/2 = exp for L and truncates. For example,
        /// 90 exp gives sqrt(12 + 0.25) - 0.5 = 3, while 89 exp gives about 2.98, so level 2.
        /// </summary>
        public static int GetUserLevelByExe(float exp)
        {
            return (int)(Mathf.Sqrt(2 * ((exp / 15)) + 1.0f / 4) - 1.0f / 2);
        }
        /// <summary>
        /// Total experience needed to reach a level. Each step costs 15 more than the previous one,
        /// so levels 1, 2 and 3 start at 15, 45 and 90.
        /// </summary>
        public static float GetMinExpByLevel(int level)
        {
            return 15f * level * (level + 1f) / 2f;
        }
        /// <summary>
        /// From level 1 to 3 this is 90 - 15 = 75; swapping the arguments gives a negative value.
        /// </summary>
        public static float GetGapExpByLevel(int before, int after)
        {
            return GetMinExpByLevel(after) - GetMinExpByLevel(before);
        }
        /// <summary>
        /// Rank 1 earns 8 and each later place one less; ranks above 9 give negative experience.
        /// </summary>
        public static float GetExpByRank(int rank)
        {
            return 9 - rank;
        }
        /// <summary>
        /// Unlisted award types use the gold icon, the same as Coin.
        /// </summary>
        public static string GetPropWeaponSpriteNameByLotteryType(LotteryAwardType type)
        {
            string str;
            switch (type)
            {
                case LotteryAwardType.Coin:
                    str = "Icon_UI_More_Gold";
                    break;
                case LotteryAwardType.Diamond:
                    str = "Icon_UI_More_Gem";
                    break;
                case LotteryAwardType.Weapon_Cactus:
                    str = "Icon_Weapon_Cactus_Small";
                    break;
                case LotteryAwardType.Weapon_Chain:
                    str = "Icon_Weapon_Chain_Small";
                    break;
                case LotteryAwardType.Weapon_Bat:
                    str = "Icon_Weapon_Bat_Small";
                    break;
                case LotteryAwardType.Missile:
                    str = "Icon_Prop_Missile";
                    break;
                case LotteryAwardType.Reserve_Doubled:
                    str = "Icon_Prop_Reserve_Doubled";
                    break;
                case LotteryAwardType.RevivalSprint:
                    str = "Icon_Prop_RevivalSprint";
                    break;
                case LotteryAwardType.Shield:
                    str = "Icon_Prop_Shield";
                    break;
                case LotteryAwardType.StartSprint:
                    str = "Icon_Prop_StartSprint";
                    break;
                case LotteryAwardType.Performance:
                    str = "Icon_Prop_Performance";
                    break;
                case LotteryAwardType.AddNitrogen:
                    str = "Icon_Prop_Nitrogen";
                    break;
                default:
                    str = "Icon_UI_More_Gold";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Uses the same award pairing as the sprite helper above, with gold text as the fallback.
        /// </summary>
        public static string GetPropWeaponLabelByLotteryType(LotteryAwardType type)
        {
            string str;
            switch (type)
            {
                case LotteryAwardType.Coin:
                    str = "金币";
                    break;
                case LotteryAwardType.Diamond:
                    str = "钻石";
                    break;
                case LotteryAwardType.Weapon_Cactus:
                    str = "仙人掌";
                    break;
                case LotteryAwardType.Weapon_Chain:
                    str = "链条";
                    break;
                case LotteryAwardType.Weapon_Bat:
                    str = "棒球棍";
                    break;
                case LotteryAwardType.Missile:
                    str = "导弹道具";
                    break;
                case LotteryAwardType.AddNitrogen:
                    str = "氮气瓶";
                    break;
                case LotteryAwardType.Reserve_Doubled:
                    str = "氮气翻倍";
                    break;
                case LotteryAwardType.RevivalSprint:
                    str = "重置加速";
                    break;
                case LotteryAwardType.Shield:
                    str = "抵御伤害";
                    break;
                case LotteryAwardType.StartSprint:
                    str = "开局冲刺";
                    break;
                case LotteryAwardType.Performance:
                    str = "提升属性";
                    break;
                default:
                    str = "金币";
                    break;
            }
            return str;
        }
        /// <summary>
        /// Appending seven zeros turns seconds into 100-nanosecond ticks (10,000,000 per second);
        /// "60" becomes 600,000,000 ticks, one minute after the epoch. The epoch is converted to
        /// local time first, so the result is local. long.Parse throws for non-numeric text and for
        /// values above about 922,337,203,685 seconds.
        /// </summary>
        public static DateTime GetTime(string timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            long lTime = long.Parse(timeStamp + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dateTimeStart.Add(toNow);
        }
        /// <summary>
        /// Gives the same result as the string overload, without parsing.
        /// </summary>
        public static DateTime GetTime(long timeStamp)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            return dateTimeStart.AddSeconds(timeStamp);
        }
        /// <summary>
        /// Opens server-driven content in a fixed order: the spree at point index 1, then the event
        /// centre and notice dialogs when their counts are positive, then popup ads. With no ads,
        /// it calls DeleteUselessImage on the ads controller instead.
        /// </summary>
        public static void ShowSeverInfo()
        {
            DynamicSpreeController.instance.ShowSpreeByPointIndex(1, 0);
            int eventCount = EventController.instance.GetEventCount();
            if (eventCount > 0)
            {
                DialogRootController.instance.ShowDialog(DialogType.EventCenter);
            }
            int noticeCount = NoticeController.instance.GetNoticeCount();
            if (noticeCount > 0)
            {
                DialogRootController.instance.ShowDialog(DialogType.NoticeInfo);
            }
            int adCount = PopupAdsController.instance.GetAdsCount(PopupAdsPos.PopupDialog);
            if (adCount > 0)
            {
                DialogRootController.instance.ShowDialog(DialogType.PopAds);
            }
            else
            {
                PopupAdsController.instance.DeleteUselessImage();
            }
        }
        /// <summary>
        /// Seconds are dropped. A span under one day with zero hours shows only minutes; under one
        /// day shows hours and minutes; otherwise days, hours and minutes. For example, 1 day 2 h 5
        /// min gives 1 天 2 小时5 分钟.
        /// </summary>
        public static string GetFullFormatTime(TimeSpan sub)
        {
            string str = string.Empty;
            if (sub.Days == 0)
            {
                if (sub.Hours == 0)
                {
                    str = sub.Minutes.ToString() + " 分钟";
                }
                else
                {
                    str = sub.Hours.ToString() + " 小时" + sub.Minutes.ToString() + " 分钟";
                }
            }
            else
            {
                str = sub.Days.ToString() + " 天 " + sub.Hours.ToString() + " 小时" + sub.Minutes.ToString() + " 分钟";
            }
            return str;
        }
        /// <summary>
        /// Allows surrounding whitespace. The local part starts with letters, digits, underscores
        /// or hyphens and may add dot-separated word groups. The domain needs at least one dot and
        /// a final part of 2 to 5 word characters. Regex.IsMatch throws on a null string.
        /// </summary>
        public static bool CheckEmail(string mail)
        {
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"^\s*([A-Za-z0-9_-]+(\.\w+)*@(\w+\.)+\w{2,5})\s*$");
            return regex.IsMatch(mail);
        }
        /// <summary>
        /// Only spaces are stripped, so null, empty and all-space strings count as empty, while a
        /// string of tabs does not.
        /// </summary>
        public static bool IsStringEmpty(string s)
        {
            if (s != null)
            {
                s = s.Replace(" ", string.Empty);
            }
            return string.IsNullOrEmpty(s);
        }
        public static string GetRankSpriteName(int rank)
        {
            return "Label_Num_" + rank;
        }
        public static string GetHeadIconName(int id)
        {            
            return "Icon_Head_" + id;
        }
        public static string GetMotorIconName(int id)
        {
            return "Icon_Motor_" + id;
        }
        /// <summary>
        /// Lottery shares the gem icon with Diamond, and the initial gem value also covers unlisted
        /// types.
        /// </summary>
        public static string GetCostIconName(CostType type)
        {
            string str = "Icon_UI_Gem";
            switch (type)
            {
                case CostType.Gold:
                    str = "Icon_UI_Gold";
                    break;
                case CostType.Diamond:
                case CostType.Lottery:
                    str = "Icon_UI_Gem";
                    break;
                case CostType.Yuan:
                    str = "Icon_UI_Yuan";
                    break;
                default:
                    break;
            }
            return str;
        }
        /// <summary>
        /// Whole seconds since the local-time epoch, the inverse of GetTime(long); the cast drops
        /// fractional seconds, so 90.7 s gives 90.
        /// </summary>
        public static long ConvertDateTimeLong(DateTime time)
        {
            DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));
            return (long)(time - origin).TotalSeconds;
        }
        /// <summary>
        /// An empty nickname yields 游客@ plus the last three characters of the username, so the
        /// username then needs at least three characters. Otherwise the nickname is returned
        /// unchanged.
        /// </summary>
        public static string GetNickName()
        {
            return UserAllInfo.allInfo.nickname.Equals(string.Empty) ? "游客@" + UserAllInfo.allInfo.username.Substring(UserAllInfo.allInfo.username.Length - 3, 3) : UserAllInfo.allInfo.nickname;
        }
    }
}
