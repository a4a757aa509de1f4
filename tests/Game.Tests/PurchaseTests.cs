/*
 * Check paid actions end to end: unlocking seasons and levels, the diamond and gold shortfall
 * dialogs, the missile offer and the motor promo dialog. Diamond balances are read with a default
 * of 20, which is the balance every test starts from unless it stores another. Season builds the
 * unlock button over a two-season GameData in which season 1 and its only level are locked. The
 * tests then follow the flow from click through payment, the success dialog, and the lock tween
 * that finishes the unlock during Scene.Run.
 */
using com.evlero.billing;
using UI;
using UnityEngine;
using Xunit;

public class PurchaseTests
{
    /// <summary>
    /// Reads the stored diamond balance, treating a missing key as 20.
    /// </summary>
    static int Diamonds => CommonUtil.GetDataInt("DiamondCount", 20);
    static CostInfo C(CostType t, int v) => new CostInfo { type = t, value = v };

    static UnLockSeasonButton Season(int diamonds)
    {
        Scene.Start();
        CommonUtil.SetDataInt("DiamondCount", diamonds, true);
        GameData.seasonDatas = new[] { new SeasonData(), new SeasonData { isLock = true, levelDatas = new[] { new LevelData { isLock = true } } } };
        return Scene.Build<UnLockSeasonButton>(b =>
        {
            // The button's own season data carries index 1 and a 15-diamond cost, while
            // GameData.seasonDatas[1] is what the tests check for the unlock. The lock info gets
            // an icon and a reference back to the button before it is enabled.
            b.seasonData = new SeasonData { seasonIndex = 1, isLock = true, unlockCost = C(CostType.Diamond, 15) };
            b.seasonLockInfo.lockIcon = new GameObject("lock");
            b.seasonLockInfo.unLockSeasonButton = b;
        });
    }

    [Fact]
    public void UnlockSeasonPaysThenUnlocksWhenTheLockTweenEnds()
    {
        UnLockSeasonButton b = Season(20);
        // Paying 15 of 20 diamonds leaves 5 and adds 15 to the running diamond spend, taking it
        // from 1 to 16. The success dialog, animation flag and click-blocking layer are up while
        // the season is still locked. After 0.6 seconds the tween has unlocked the season and its
        // first level and cleared both flags.
        CommonUtil.SetDataInt("EventAddUpCostDiamond", 1, true);
        Assert.Equal("15 Icon_UI_Gem", b.costLabel.text + " " + b.costIcon.spriteName);
        Assert.Contains("Sound: clip", Scene.Log(() => b.gameObject.SendMessage("OnClick")));
        Assert.Equal(5, Diamonds);
        Assert.Equal(16, CommonUtil.GetDataInt("EventAddUpCostDiamond", 0));
        Assert.True(Scene.Shown(DialogType.BuySuccess) && GameData.isPlayAnimation && Scene.Menus.unClickLayer.activeSelf && GameData.seasonDatas[1].isLock);
        Scene.Run(0.6f);
        Assert.False(GameData.seasonDatas[1].isLock || GameData.seasonDatas[1].levelDatas[0].isLock || GameData.isPlayAnimation || Scene.Menus.unClickLayer.activeSelf);
    }

    [Fact]
    public void UnlockSeasonShortOfDiamondsRunsAgainAfterAPaidPack()
    {
        // With 10 diamonds the 15 cost is short by 5, so nothing is paid and the shortfall dialog
        // opens with ShortDiamond 5. A paid 60-diamond pack brings 10 to 70. The pending unlock
        // then runs again on its own, 70 - 15 = 55, and the tween unlocks the season.
        UnLockSeasonButton b = Season(10);
        b.gameObject.SendMessage("OnClick");
        Scene.Run(0.6f);
        Assert.True(Scene.Shown(DialogType.DiamondDeficiency) && GameData.seasonDatas[1].isLock);
        Assert.Equal(5, DiamondDeficiencyDialog.ShortDiamond);
        Assert.Equal(10, Diamonds);
        // Start sets paid to false for every test, so it is turned on here for the pack's Cost
        // call to count as paid.
        BillingManager.paid = true;
        new DynamicDiamondData { count = 60, costInfo = C(CostType.Yuan, 6) }.Cost();
        Assert.Equal(55, Diamonds);
        Scene.Run(0.6f);
        Assert.True(Scene.Shown(DialogType.BuySuccess) && !GameData.seasonDatas[1].isLock);
    }

    [Fact]
    public void UnlockLevelPaysOnlyAfterThePreviousLevel()
    {
        UnLockLevelButton b = null;
        // On the first pass, level 1 in the user data is still locked, so the click opens the
        // UnlockLevel dialog and charges nothing. On the second pass level 1 is open, so 10 of 20
        // diamonds are paid. The loop keeps the second pass's button.
        foreach (bool locked in new[] { true, false })
        {
            Scene.Start();
            GameData.allStarCount = 12;
            GameData.seasonDatas = new[] { new SeasonData { levelDatas = new[] { new LevelData(), new LevelData(), new LevelData { isLock = true } } } };
            GameData.selectedLevel = new LevelData { levelIndex = 2, isLock = true, lockNeedStarNum = 30, unLockCost = C(CostType.Diamond, 10) };
            UserAllInfo.allInfo = new UserAllInfo { seasonDatas = new[] { new SeasonDatas { levelDatas = new[] { new LevelDatas(), new LevelDatas { isLock = locked }, new LevelDatas { isLock = true } } } } };
            b = Scene.Build<UnLockLevelButton>(u => { u.levelInfo.lockIcon = new GameObject("lock"); u.levelInfo.unLockLevelButton = u; });
            b.gameObject.SendMessage("OnClick");
            Assert.Equal(locked, Scene.Shown(DialogType.UnlockLevel));
            Assert.Equal(locked ? 20 : 10, Diamonds);
        }
        // The star label shows 30 needed minus 12 owned. Payment already unlocked level 2 in the
        // user data, and a second click charges nothing more. After the 0.6 second tween the
        // GameData level is unlocked and marked new, and the animation flag is cleared.
        Assert.Equal("18", b.labNeedStarNum.text);
        Assert.False(UserAllInfo.allInfo.seasonDatas[0].levelDatas[2].isLock);
        b.gameObject.SendMessage("OnClick");
        Assert.Equal(10, Diamonds);
        Scene.Run(0.6f);
        LevelData l = GameData.seasonDatas[0].levelDatas[2];
        Assert.True(!l.isLock && l.isNew && !GameData.isPlayAnimation);
    }

    [Fact]
    public void DiamondShortfallDialogOffersPacksUpToTheCap()
    {
        Scene.Start();
        // Three packs: 6 yuan for 60, 12 for 130 and 30 for 350 diamonds.
        foreach (int[] p in new[] { new[] { 1, 6, 60 }, new[] { 2, 12, 130 }, new[] { 3, 30, 350 } })
            DynamicDiamondController.instance.diamondDatas.Add(new DynamicDiamondData { id = p[0], costInfo = C(CostType.Yuan, p[1]), count = p[2] });
        GameObject go = (GameObject)Resources.Load("DiamondDeficiencyDialog");
        DiamondDeficiencyDialog d = go.GetComponent<DiamondDeficiencyDialog>();
        // The loaded prefab is installed as the shortfall dialog object, so ShowDialog activates
        // this very instance.
        Scene.Dialogs.dialogs[(int)DialogType.DiamondDeficiency] = go;
        // Closes any open dialog, then reopens the shortfall dialog under a new pay cap and
        // auto-pay flag.
        void Show(int max, bool auto = false)
        {
            DialogRootController.instance.CloseDialog();
            FunctionSwitchController.instance.MaxPayValue = max;
            FunctionSwitchController.instance.IsAutoPay = auto;
            DialogRootController.instance.ShowDialog(DialogType.DiamondDeficiency);
        }
        // With a cap of 30 the dialog starts on the 12-yuan pack. Left steps to the 6-yuan pack,
        // and Right walks up to the 30-yuan pack and stays on it at the end.
        Show(30);
        Assert.Equal("12 130", d.labCost.text + " " + d.labCount.text);
        d.Left();
        Assert.Equal("60", d.labCount.text);
        foreach (string n in new[] { "130", "350", "350" })
        {
            d.Right();
            Assert.Equal(n, d.labCount.text);
        }
        // A cap of 6 still shows the 6-yuan pack; a cap of 5 fits no pack, and the dialog is not
        // shown.
        Show(6);
        Assert.Equal("6", d.labCost.text);
        Show(5);
        Assert.False(go.activeSelf);
        // With auto-pay the dialog is still open after 0.9 seconds. After BuyDiamond it is closed
        // and the whole log is one unpaid 12-yuan payment line. Because BillingManager.paid is
        // false, the balance stays at 20.
        Show(30, true);
        string log = Scene.Log(() =>
        {
            Scene.Run(0.9f);
            Assert.True(go.activeSelf);
            Scene.Run(0.2f);
            d.BuyDiamond();
        });
        Assert.False(go.activeSelf);
        Assert.Equal("Billing: pay 12 yuan, unpaid\n", log);
        Assert.Equal(20, Diamonds);
    }

    [Fact]
    public void GoldShortfallDialogBuysTheFirstPackThatCoversIt()
    {
        Scene.Start();
        CommonUtil.SetDataInt("GoldCount", 5, true);
        GoldDeficiencyDialog.ShortGold = 250;
        // A pack costs d diamonds and has a handselCost of h.
        BuyGoldButton Pack(int d, int h) => Scene.Build<BuyGoldButton>(b => { b.payCost = C(CostType.Diamond, d); b.handselCost.value = h; });
        GoldDeficiencyDialog g = Scene.Build<GoldDeficiencyDialog>(d => d.BuyGoldInfos = new[] { Pack(1, 0), Pack(3, 50), Pack(10, 200) });
        // The 1-diamond pack does not cover the 250 short; the 3-diamond pack with 50 handsel is
        // the first that does, and it is labelled 350 gold. Buying it plays a sound, leaves 20 - 3
        // = 17 diamonds and gives 5 + 350 = 355 gold.
        Assert.Equal("250 3 350", g.needGoldCount.text + " " + g.diamondCount.text + " " + g.exchangeGoldCount.text);
        Assert.Contains("Sound: clip", Scene.Log(g.BuyGold));
        Assert.Equal(17, Diamonds);
        Assert.Equal(355, CommonUtil.GetDataInt("GoldCount", 0));
    }

    [Fact]
    public void MissileOfferBuysMissilesOrShowsTheDiamondShortfall()
    {
        Scene.Start();
        // Prop slot 6 holds one missile; the offer costs 6 diamonds for 5 missiles.
        GameData.propDatas[6].propCount = 1;
        MissileDeficiencyDialog m = Scene.Build<MissileDeficiencyDialog>(d => { d.costInfo = C(CostType.Diamond, 6); d.missileCount = 5; });
        Scene.Run(0.02f);
        Assert.Equal("6 5 个？", m.labCostCount.text + " " + m.labMissileCount.text);
        // The purchase leaves 20 - 6 = 14 diamonds and raises the count to 1 + 5 = 6. With 5
        // diamonds stored, a second buy is short of the 6 cost, so the shortfall dialog opens and
        // the count stays at 6.
        m.BuyMissile();
        Assert.Equal(14, Diamonds);
        Assert.True(Scene.Shown(DialogType.BuySuccess));
        CommonUtil.SetDataInt("DiamondCount", 5, true);
        m.BuyMissile();
        Assert.True(Scene.Shown(DialogType.DiamondDeficiency));
        Assert.Equal(6, CommonUtil.GetDataInt("Prop6Count", 0));
    }

    [Fact]
    public void MotorOfferShowsThePromoMotorWhileOpen()
    {
        Scene.Start();
        // The camera's promo motor starts hidden, so the test can see the dialog show it on enable
        // and hide it on disable.
        MotorCameraController cam = Scene.Build<MotorCameraController>(c => c.promoMotor.SetActive(false));
        GameObject go = (GameObject)Resources.Load("MotorPromoDialog");
        MotorPromoDialog p = go.GetComponent<MotorPromoDialog>();
        p.costIcons = new GameObject[0];
        // Gold and diamond costs give an origin price line, while a yuan cost leaves it empty. The
        // unlocked tip shows only for a motor that is neither hired nor locked.
        foreach (var (t, v, origin, hired, locked) in new[] { (CostType.Gold, 50000, "原价50元，", false, false), (CostType.Diamond, 300, "原价30元，", true, false), (CostType.Yuan, 6, "", false, true) })
        {
            MotorPromoDialog.motorData = new MotorData { motorName = "M", motorGrade = 3, isHired = hired, isLock = locked, unLockCost = C(t, v), handselCost = new CostInfo(), promoCost = C(CostType.Yuan, 6) };
            go.SetActive(true);
            Scene.Run(0.02f);
            Assert.Equal(origin, p.originLabel.text);
            Assert.Equal(!hired && !locked, p.UnlockedTips.activeSelf);
            Assert.True(cam.promoMotor.activeSelf);
            go.SetActive(false);
            Assert.False(cam.promoMotor.activeSelf);
        }
        // Checked after the last case: grade 3 gives the A icon, the name is shown, and the 6-yuan
        // promo cost fills the price and pay labels.
        Assert.Equal("Icon_Motor_Grade_A M 仅需6元", p.gradeIcon.spriteName + " " + p.nameLabel.text + " " + p.nowLabel.text);
        Assert.Contains("信息费6元", p.payCountLabel.text);
    }
}
