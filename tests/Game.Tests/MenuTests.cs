/*
 * Drive menu buttons, dialogs and the UIInfo helper functions through a freshly built scene, and
 * check what each one shows, stores or logs. Every test first calls Scene.Start, which resets the
 * engine and all shared statics. It then builds the component under test from its prefab with
 * Scene.Build and triggers it with an OnClick message, an enable cycle or engine frames from
 * Scene.Run. Results are read back from the dialog and menu roots, GameData, stored values and
 * captured log output.
 */
using System;
using UI;
using static UI.UIInfo;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void DialogButtonsShowTheirDialogs()
    {
        // All three dialogs are checked only after every click, so a later click must not close a
        // dialog opened by an earlier one.
        Scene.Start();
        Scene.Build<BigSpreeButton>().gameObject.SendMessage("OnClick");
        Scene.Build<ValueSpreeButton>().gameObject.SendMessage("OnClick");
        Scene.Build<ExchangeButton>().gameObject.SendMessage("OnClick");
        foreach (DialogType t in new[] { DialogType.BigSpree, DialogType.ValueSpree, DialogType.ExchangeInput })
            Assert.True(Scene.Shown(t));
    }

    [Fact]
    public void WeaponButtonOpensTheMenuAndSkipsEmptyWeapons()
    {
        Scene.Start();
        // Two inactive placeholder guides are wired in so the test can see which guide step the
        // click turns on.
        GameObject[] guides = Scene.Build<GuideExeMessage>(e => e.guides = Scene.Blank(2)).guides;
        GuideExeMessage.instance.ShowGuide(GuideType.UPDATE_MOTOR);
        GameData.isShowMenuGuide = true;
        // Weapon 0 has two uses. Weapon 1 has none but is forever, so it does not count as empty
        // and index 1 stays shown after a frame.
        GameData.weaponDatas = new[] { new WeaponData { weaponCount = 2 }, new WeaponData { isForever = true } };
        GameData.weaponShowIndex = 1;
        WeaponButton b = Scene.Build<WeaponButton>(c => { c.rootController = Scene.Menus; c.selectController.weapons = GameData.weaponDatas; });
        b.gameObject.SendMessage("OnClick");
        Assert.True(Scene.Shown(MenuType.WEAPON));
        // With the menu guide flag set, the click leaves the first guide shown and the second
        // hidden.
        Assert.True(guides[0].activeSelf && !guides[1].activeSelf);
        Scene.Run(0.02f);
        Assert.Equal(1, GameData.weaponShowIndex);
        // Once weapon 1 is neither forever nor holding any count, it is empty; the enable cycle
        // moves the shown index back to 0 and selects weapon 0.
        GameData.weaponDatas[1].isForever = false;
        b.gameObject.SetActive(false);
        b.gameObject.SetActive(true);
        Assert.Equal(0, GameData.weaponShowIndex);
        Assert.Same(GameData.weaponDatas[0], GameData.selectedWeapon);
    }

    [Fact]
    public void UpdateMotorButtonFollowsTheLock()
    {
        // Both lock states run on a fresh scene each pass. The menu guide flag follows the
        // unlocked state, so only the unlocked pass expects the second guide step.
        foreach (bool locked in new[] { true, false })
        {
            Scene.Start();
            GameObject[] guides = Scene.Build<GuideExeMessage>(e => e.guides = Scene.Blank(2)).guides;
            Scene.Build<MotorShowController>(m => m.Motors = new[] { new MotorData { isLock = locked } });
            UpdateMotorButton b = Scene.Build<UpdateMotorButton>();
            // Locked means a disabled button, text in GameData.GrayedColor and a hidden tip;
            // unlocked means enabled, white text and a shown tip. Start keeps GrayedColor, so the
            // comparison holds.
            Assert.Equal(!locked, b.uiButton.isEnabled);
            Assert.Equal(locked ? GameData.GrayedColor : Color.white, b.sprText.color);
            Assert.Equal(!locked, b.goTip.activeSelf);
            GameData.isShowMenuGuide = !locked;
            // The click opens the motor update menu in both states; the lock only changes the look
            // and the guide.
            b.gameObject.SendMessage("OnClick");
            Assert.True(Scene.Shown(MenuType.MOTOR_UPDATE));
            Assert.Equal(!locked, guides[1].activeSelf);
        }
    }

    [Fact]
    public void UpdateMaxMotorButtonShowsOnce()
    {
        Scene.Start();
        GameObject b = Scene.Build<UpdateMaxMotorButton>().gameObject;
        b.SendMessage("OnClick");
        Assert.True(Scene.Shown(MenuType.MOTOR_UPDATE));
        // After the menu is hidden by hand, a second click leaves it hidden, so the button opens
        // it only on its first click.
        Scene.Menus.menus[3].SetActive(false);
        b.SendMessage("OnClick");
        Assert.False(Scene.Shown(MenuType.MOTOR_UPDATE));
    }

    [Fact]
    public void GuideTipShowsForceOrNormal()
    {
        foreach (bool force in new[] { true, false })
        {
            Scene.Start();
            // The flag is set before the dialog is built and one frame passes before the check, so
            // the choice between the force and normal parts is made after enabling.
            FunctionSwitchController.instance.IsForceGuide = force;
            GuideTipDialog d = Scene.Build<GuideTipDialog>();
            Scene.Run(0.02f);
            Assert.Equal(force, d.goForce.activeSelf);
            Assert.Equal(!force, d.goNormal.activeSelf);
        }
    }

    [Fact]
    public void UpdateTipNoSeeClearsTheFlagOnce()
    {
        Scene.Start();
        // With the flag true the tag shows after one frame. The click logs the server change,
        // clears the flag and stores 0 under UpdateTipSee; it is read with default 1, so a missing
        // key would fail. The tag stays until the next frame hides it, and a second click logs
        // nothing.
        GameData.isUpdateTipSee = true;
        UpdateTipNoSeeButton b = Scene.Build<UpdateTipNoSeeButton>();
        Scene.Run(0.02f);
        Assert.True(b.tipTag.activeSelf);
        Assert.Contains("GameServer: UpdateTipseeChange False", Scene.Log(() => b.gameObject.SendMessage("OnClick")));
        Assert.False(GameData.isUpdateTipSee);
        Assert.Equal(0, CommonUtil.GetDataInt("UpdateTipSee", 1));
        Assert.True(b.tipTag.activeSelf);
        Scene.Run(0.02f);
        Assert.False(b.tipTag.activeSelf);
        Assert.Empty(Scene.Log(() => b.gameObject.SendMessage("OnClick")));
    }

    [Fact]
    public void TitleCallsTheNativeClassAndQuits()
    {
        Scene.Start();
        // The billing class's title value passes through TitleNumber unchanged. Contact writes a
        // billing log line, and Quit sets the engine's quit request.
        com.evlero.billing.BillingManager.title = 2;
        TitleController t = Scene.Build<TitleController>();
        Assert.Equal(2, t.TitleNumber());
        Assert.Contains("Billing: contact", Scene.Log(t.Contact));
        Application.quitRequested = false;
        t.Quit();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void ServerInfoShowsPackEventsAndAds()
    {
        Scene.Start();
        // The spree entry with pointIndex 1 is added second, yet it must be the one selected over
        // pointIndex 2.
        DynamicSpreeData pack = new DynamicSpreeData { pointIndex = 1 };
        DynamicSpreeController.instance.spreeDatas.AddRange(new[] { new DynamicSpreeData { pointIndex = 2 }, pack });
        EventController.instance.events.AddRange(new[] { "a", "b" });
        // With no popup ads queued, ShowSeverInfo logs that unused ad images were deleted and
        // shows the spree and event dialogs but not the notice or ad dialog. Once a PopupDialog ad
        // is queued, it shows the ad dialog and logs nothing about popup ads.
        Assert.Contains("PopupAds: useless images deleted", Scene.Log(ShowSeverInfo));
        Assert.Same(pack, DynamicSpreeController.instance.GetSeletedData());
        Assert.True(Scene.Shown(DialogType.DynamicSpree) && Scene.Shown(DialogType.EventCenter));
        Assert.False(Scene.Shown(DialogType.NoticeInfo) || Scene.Shown(DialogType.PopAds));
        PopupAdsController.instance.ads.Add(PopupAdsPos.PopupDialog);
        Assert.DoesNotContain("PopupAds", Scene.Log(ShowSeverInfo));
        Assert.True(Scene.Shown(DialogType.PopAds));
    }

    [Fact]
    public void UIInfoHelpersAnswerRight()
    {
        Scene.Start();
        // 45 experience is the first value that gives level 2, while 44 stays at level 1. Level 3
        // needs at least 90, and levels 1 to 3 differ by 75.
        Assert.Equal(2, GetUserLevelByExe(45));
        Assert.Equal(1, GetUserLevelByExe(44));
        Assert.Equal(90, GetMinExpByLevel(3));
        Assert.Equal(75, GetGapExpByLevel(1, 3));
        Assert.Equal(8, GetExpByRank(1));
        UISprite s = new GameObject("s").AddComponent<UISprite>();
        foreach ((int g, string n) in new[] { (4, "S"), (5, "R"), (9, "D") })
        {
            // Grades 4, 5 and 9 map to the S, R and D icons.
            SetMotorGradeIcon(s, g);
            Assert.Equal("Icon_Motor_Grade_" + n, s.spriteName);
        }
        foreach ((int id, string n) in new[] { (12, "Snow_3"), (15, "Space_1"), (99, "Bridge_1") })
            Assert.Equal("Icon_Map_" + n, GetLevelMapSpriteByMapId(id));
        // The UseMotor task matches exeCount 7 against motorId, not the array position. The
        // UseWeapon task uses exeCount 1 as the index into weapons, whose slot 0 is null.
        // LimitTime turns 90 seconds into 01:30.00.
        Scene.Build<MotorShowController>(m => m.motorDatas = new[] { new MotorData(), new MotorData { motorId = 7, motorName = "M" } });
        Scene.Build<WeaponSelectController>(w => w.weapons = new[] { null, new WeaponData { weaponName = "W" } });
        Assert.Equal("[A3A3A3]使用赛车[-][00FF00]<M>[-]", GetTaskInfo(new LevelTask { type = TaskType.UseMotor, exeCount = 7 }));
        Assert.Equal("[A3A3A3]使用武器[-][00FF00]<W>[-]", GetTaskInfo(new LevelTask { type = TaskType.UseWeapon, exeCount = 1 }));
        Assert.Equal("[A3A3A3]限时完成[-][00FF00]01:30.00[-]", GetTaskInfo(new LevelTask { type = TaskType.LimitTime, exeCount = 90 }));
        Assert.Equal("开局冲刺3秒", GetPropDescription(new PropInfo { type = PropType.StartSprint, value = 3 }));
        Assert.Equal("Icon_Prop_Nitrogen", GetPropWeaponSpriteNameByLotteryType(LotteryAwardType.AddNitrogen));
        Assert.Equal("氮气瓶", GetPropWeaponLabelByLotteryType(LotteryAwardType.AddNitrogen));
        // GetTime, given either a string or an int, round-trips the value 10 through
        // ConvertDateTimeLong.
        Assert.Equal(10, ConvertDateTimeLong(GetTime("10")));
        Assert.Equal(10, ConvertDateTimeLong(GetTime(10)));
        // A span under a day shows hours and minutes. A span of a day or more adds the day part
        // and keeps a zero hour count.
        Assert.Equal("2 小时5 分钟", GetFullFormatTime(new TimeSpan(2, 5, 0)));
        Assert.Equal("1 天 0 小时5 分钟", GetFullFormatTime(new TimeSpan(1, 0, 5, 0)));
        Assert.True(CheckEmail("a.b@c.com"));
        Assert.False(CheckEmail("a@b"));
        // Whitespace made of spaces counts as empty, but a tab does not.
        Assert.True(IsStringEmpty("  "));
        Assert.False(IsStringEmpty("\t"));
        // An empty nickname falls back to a guest name ending in @ and the 123 from the username;
        // a set nickname is returned as is.
        UserAllInfo.allInfo = new UserAllInfo { nickname = "", username = "user123" };
        Assert.Equal("游客@123", GetNickName());
        UserAllInfo.allInfo.nickname = "N";
        Assert.Equal("N", GetNickName());
        // A Lottery cost shows the gem icon.
        Assert.Equal("Icon_UI_Gold", GetCostIconName(CostType.Gold));
        Assert.Equal("Icon_UI_Gem", GetCostIconName(CostType.Lottery));
    }
}
