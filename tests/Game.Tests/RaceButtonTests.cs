/*
 * Check the in-race buttons for nitro, shield, missile and weapon. The tests cover using a stored
 * prop, buying one with diamonds when none are left, the cooldown that follows, and how a guide
 * step holds back or defers the action. Effects are read from the scene's PlayExeMessage fields
 * and from stored prop counts named Prop plus the prop index. CoolsDown and Guide are shared
 * steps; Guide turns on the guide scene and shows the first of two placeholder guide steps.
 */
using System;
using UI;
using UnityEngine;
using Xunit;

public class RaceButtonTests
{
    static void Click(MonoBehaviour b) => b.gameObject.SendMessage("OnClick");

    /// <summary>
    /// After use the button is disabled with a full fill. It is still disabled at 1.9 seconds and
    /// enabled with an empty fill by 2.1, so the cooldown ends between them.
    /// </summary>
    static void CoolsDown(UIButton btn, UISprite fill)
    {
        Assert.False(btn.isEnabled);
        Assert.Equal(1f, fill.fillAmount);
        Scene.Run(1.9f);
        Assert.False(btn.isEnabled);
        Scene.Run(0.2f);
        Assert.True(btn.isEnabled);
        Assert.True(fill.fillAmount <= 0);
    }

    static GameObject Guide()
    {
        GameData.isInGuideScene = true;
        GuideExeMessage g = Scene.Build<GuideExeMessage>(x => x.guides = Scene.Blank(2));
        g.ShowGuide(GuideType.START_SELECT_WEAPON);
        return g.guides[0];
    }

    [Fact]
    public void NitroUsesASavedPropThenCoolsDown()
    {
        Scene.Start();
        // With two nitro props stored, one click uses one, the label shows 1 and nitro reaches
        // 100.
        CommonUtil.SetDataInt("Prop7Count", 2, true);
        UseAddNitroButton b = Scene.Build<UseAddNitroButton>();
        Click(b);
        Assert.Equal(1, CommonUtil.GetDataInt("Prop7Count", 0));
        Assert.Equal("1", b.labCount.text);
        Assert.Equal(100, Scene.Player.nitro);
        CoolsDown(b.btnUse, b.sprCDTag);
    }

    [Fact]
    public void NitroAndShieldBuyOneWithDiamondsWhenNoneLeft()
    {
        // Props cost 5 diamonds, so balances of 20 and 5 can pay and 4 cannot. For 20 the key is
        // left unset and read back with 20 as its default.
        foreach (int diamonds in new[] { 20, 5, 4 })
        {
            Buy<UseAddNitroButton>(diamonds, 7, () => Scene.Player.nitro == 100);
            Buy<UseShieldButton>(diamonds, 3, () => Scene.Player.isShield);
        }
    }

    static void Buy<T>(int diamonds, int index, Func<bool> used) where T : MonoBehaviour
    {
        Scene.Start();
        if (diamonds < 20)
            CommonUtil.SetDataInt("DiamondCount", diamonds, true);
        Click(Scene.Build<T>());
        bool paid = diamonds >= 5;
        // A bought prop is used at once, so its stored count stays 0. An unpaid click leaves the
        // diamonds as they were and opens the DynamicProp dialog instead.
        Assert.Equal(paid ? diamonds - 5 : diamonds, CommonUtil.GetDataInt("DiamondCount", 20));
        Assert.Equal(0, CommonUtil.GetDataInt("Prop" + index + "Count", 0));
        Assert.Equal(paid, used());
        Assert.Equal(!paid, Scene.Shown(DialogType.DynamicProp));
    }

    [Fact]
    public void MissileKnocksDownAnOpponentUntilNoneLeft()
    {
        Scene.Start();
        CommonUtil.SetDataInt("Prop6Count", 1, true);
        UseMissileButton b = Scene.Build<UseMissileButton>();
        Click(b);
        Assert.Equal(0, CommonUtil.GetDataInt("Prop6Count", 1));
        Assert.Equal(1, Scene.Player.knockedCount);
        CoolsDown(b.btnUse, b.sprCDTag);
        // With no missiles left after the cooldown, a click opens the missile shortfall dialog and
        // knocks no one down.
        Click(b);
        Assert.True(Scene.Shown(DialogType.MissileDeficiency));
        Assert.Equal(1, Scene.Player.knockedCount);
    }

    [Fact]
    public void MissileInTheGuideWaitsForUseMissileEnable()
    {
        Scene.Start();
        GameObject guide = Guide();
        UseMissileButton b = Scene.Build<UseMissileButton>();
        // In the guide scene the first click does nothing while useMissileEnable is false. Once it
        // is set, the click hides the guide step and fires.
        Click(b);
        Assert.True(guide.activeSelf);
        Assert.Equal(0, Scene.Player.knockedCount);
        GameData.useMissileEnable = true;
        Click(b);
        Assert.False(guide.activeSelf);
        Assert.Equal(1, Scene.Player.knockedCount);
    }

    [Fact]
    public void ShieldCoolsDownOverTwentySecondsAndTipsOnlyWhenReadyInAWarning()
    {
        Scene.Start();
        CommonUtil.SetDataInt("Prop3Count", 1, true);
        UseShieldButton b = Scene.Build<UseShieldButton>();
        // No tip shows while there is no warning. Using the shield sets a 20 second cooldown,
        // which is half filled at 10 seconds with the tip still hidden. At 20 seconds the button
        // is usable and, since the warning is on, the tip shows.
        Scene.Run(0.02f);
        Assert.False(b.goUseTip.activeSelf);
        GameData.isWarning = true;
        Click(b);
        Assert.Equal(0, CommonUtil.GetDataInt("Prop3Count", 1));
        Assert.True(Scene.Player.isShield);
        Assert.Equal(20f, GameData.useShieldCDTime);
        Assert.False(b.btnUse.isEnabled);
        Scene.Run(10f);
        Assert.Equal(0.5f, b.sprCDTag.fillAmount, 2);
        Assert.False(b.goUseTip.activeSelf);
        Scene.Run(10f);
        Assert.True(b.btnUse.isEnabled);
        Assert.True(b.goUseTip.activeSelf);
    }

    [Fact]
    public void WeaponShowsItsIconAndKnocksDownAnOpponent()
    {
        Scene.Start();
        GameData.selectedWeapon = new WeaponData { type = WeaponType.Chain };
        UseWeaponButton b = Scene.Build<UseWeaponButton>();
        // The icon is set only on an enable after isStartToPlay is true, hence the disable and
        // enable.
        Assert.Null(b.iconUI.spriteName);
        GameData.isStartToPlay = true;
        b.gameObject.SetActive(false);
        b.gameObject.SetActive(true);
        Assert.Equal("Icon_Weapon_Chain_Small", b.iconUI.spriteName);
        Click(b);
        Assert.Equal(1, Scene.Player.knockedCount);
        // While a guide step shows, a click hides it, but the knock-down lands one engine step
        // later.
        GameObject guide = Guide();
        Click(b);
        Assert.False(guide.activeSelf);
        Assert.Equal(1, Scene.Player.knockedCount);
        Engine.Step(0.02f);
        Assert.Equal(2, Scene.Player.knockedCount);
    }
}
