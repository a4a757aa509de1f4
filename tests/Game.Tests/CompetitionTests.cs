/*
 * xUnit tests that each begin with Scene.Start, seed GameData, saved ints or controller fields,
 * and build screens with Scene.Build. Each then compares what the screen shows, joined into one
 * string, with the expected text. The checks run right after SetActive, relying on activation and
 * deactivation updating a screen within the same call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UI;
using UnityEngine;
using Xunit;

public class CompetitionTests
{
    [Fact]
    public void DetailsShowTheCompetitionAndItsMotors()
    {
        // Model 0 sets no competition and expects four blank texts (they join into four leading
        // spaces), no points shown and a zero anchor. Models 1 and 2 expect the blue or the red
        // frame and label, the first two of three points shown, and an anchor of 0.5, -15.
        foreach (int model in new[] { 0, 1, 2 })
        {
            Scene.Start();
            Scene.Build<MotorShowController>(m => m.motorDatas = [new() { motorGrade = 1 }, new() { motorGrade = 2 }, new() { motorGrade = 3 }]);
            var p = Scene.Build<MotorIndexPoints>(p => p.points = Scene.Blank(3).Select(g => g.AddComponent<UISprite>()).ToArray());
            if (model > 0) GameData.selectedComp = new() { actName = "Cup", actMap = 12, actModel = model, limits = 2 };
            var c = Scene.Build<CompetitionDitailsController>();
            var a = c.indexPoints.leftAnchor;
            Assert.Equal(model < 1 ? "    False False False 0 0" : $"Cup Icon_Map_Snow_3 Frame_BG_Comptition_{(model < 2 ? "Blue Label_Fence" : "Red Label_Classic")} True True False 0.5 -15",
                string.Join(" ", new object[] { c.labName.text, c.sprMapIcon.spriteName, c.sprTypeBG.spriteName, c.sprTypeText.spriteName }.Concat(p.points.Select(s => (object)s.gameObject.activeSelf)).Append(a.relative).Append(a.absolute)));
        }
    }

    [Fact]
    public void CompetitionRewardsFillTheSections()
    {
        Scene.Start();
        // The extra half minute keeps more than 150 minutes left while the test runs, so 2 小时30 分钟
        // is still expected. The three ranking-0 awards are expected in competitionReward and the
        // ranked ones in rankReward.
        var k = GameData.selectedComp = new()
        {
            actName = "Cup", playerRanking = 3, recordTime = 85, limits = 2, EndTime = DateTime.Now.AddMinutes(150.5),
            award = [new() { awardcount = 100 }, new() { condition = 1, awardtype = 1, awardcount = 5 }, new() { condition = 2, timebefore = "90", awardtype = 13, awardcount = 2 },
                new() { ranking = 1, awardtype = 11, awardcount = 4 }, new() { ranking = 3 }, new() { ranking = 10 }]
        };
        Scene.Build<ShowCompetitionListButton>(b => { b.isEnter = true; b.rankView.SetActive(false); });
        var c = Scene.Build<CompetitionDetailLeftPartController>(c => { foreach (var g in new[] { c.bottom, c.center, c.top }) g.AddComponent<UIWidget>(); });
        IEnumerable<RewardItemPrefab> Rows() => new[] { c.competitionReward, c.rankReward }.SelectMany(g => g.transform.Cast<Transform>()).Select(t => t.GetComponent<RewardItemPrefab>());
        // Each section's three rows are 50 high with gaps of 5: 0-50, 55-105 and 110-160. Each row
        // has two backgrounds, so every alpha is listed twice, given as alpha × 255 rounded, with
        // 204 meaning 0.8.
        void AssertRows(params int[] alphas)
        {
            Assert.Equal("0-50 55-105 110-160 0-50 55-105 110-160", string.Join(" ", Rows().Select(r => r.GetComponent<UIWidget>()).Select(w => w.bottomAnchor.absolute + "-" + w.topAnchor.absolute)));
            Assert.Equal(alphas.SelectMany(a => new[] { a, a }), Rows().SelectMany(r => r.background).Select(b => (int)Math.Round(b.alpha * 255)));
        }
        // Section edges: bottom runs from 0 to 215, center from 220 to 435 and top from 440 to
        // 540.
        Assert.Equal(new[] { 0f, 215, 220, 435, 440, 540 }, new[] { c.bottom, c.center, c.top }.Select(g => g.GetComponent<UIWidget>()).SelectMany(w => new[] { w.bottomAnchor.absolute, w.topAnchor.absolute }));
        AssertRows(204, 50, 204, 50, 204, 204);
        // Only the first five rows are compared; the time limit "90" is expected as 01:30.00, that
        // is, ninety seconds.
        Assert.Equal(new[] {
            "完成比赛 Icon_UI_More_Gold 金币x100 完成比赛赢得奖励", "夺得第一 Icon_UI_More_Gem 钻石x5 以第一名的成绩完成比赛", "时间01:30.00 Icon_UI_Season 前2个赛季 在规定时间内完成比赛",
            "前1 Icon_Prop_Nitrogen 氮气瓶x4 以前 1 名的成绩获得资格！", "前3 Icon_UI_More_Gold 金币x0 以前 3 名的成绩获得资格！" },
            Rows().Take(5).Select(r => $"{r.basicRequirement.text}{r.basicRequirementText.text} {r.rewardIcon.spriteName} {r.reward.text} {r.detailRequirement.text}"));
        Assert.Equal("   Cup|比赛剩余 2 小时30 分钟|3|B级及以上赛车", string.Join("|", c.competitionName.text, c.leftTime.text, c.myRank.text, c.accessPermission.text));
        Assert.True(ShowCompetitionListButton.instance.rankView.activeSelf);

        // Deactivating must clear every row; reactivating with rank and record zeroed must dim all
        // rows to 50 and show 未排名.
        c.gameObject.SetActive(false);
        Assert.Empty(Rows());
        k.recordTime = k.playerRanking = 0;
        c.gameObject.SetActive(true);
        AssertRows(50, 50, 50, 50, 50, 50);
        Assert.Equal("未排名", c.myRank.text);
        c.gameObject.SetActive(false);
        // Without a network, activation is expected to build no rows and to show the NoConnection
        // dialog instead.
        Application.internetReachability = NetworkReachability.NotReachable;
        c.gameObject.SetActive(true);
        Assert.Empty(Rows());
        Assert.True(Scene.Shown(DialogType.NoConnection));
    }

    [Fact]
    public void ExchangeRewardsListTheirItems()
    {
        Scene.Start();
        var e = CompetitionController.instance;
        // The items are expected at y 0, -100 and -200, spaced by UIBetterGrid's default itemSize
        // of 100; the bar, set to 1 before activation, must come back as 0.
        e.exchangeRewards = ["0500", "120", "C3"];
        e.exchangeRewardsArray[12] = 3;
        var d = Scene.Build<ExchangeRewardDialog>(d => { d.grid.AddComponent<UIBetterGrid>(); d.barScorll.value = 1; });
        Assert.Equal(new[] { "Icon_UI_More_Gold 500 0", "Icon_UI_More_Gem 20 -100", "Icon_Motor_3 3 -200" },
            d.grid.transform.Cast<Transform>().Select(t => t.GetComponent<FinishedRewardItem>()).Select(i => $"{i.rewardIcon.spriteName} {i.reward.text} {i.transform.localPosition.y + 0}"));
        Assert.Equal(0, d.barScorll.value);
        d.gameObject.SetActive(false);
        Assert.Empty(d.grid.transform);
    }

    [Fact]
    public void GiftPackResultShowsItsContents()
    {
        Scene.Start();
        CostInfo cost = new() { type = CostType.Gold, value = 3000 };
        Scene.Build<MotorShowController>(m => m.motorDatas = [new() { motorId = 7, motorName = "M7", unLockCost = cost }]);
        var go = (GameObject)Resources.Load("SpreeSuccessDialog");
        var d = go.GetComponent<SpreeSuccessDialog>();
        d.containers = [.. Enumerable.Range(0, 3).Select(i => Scene.Build<DynamicSpreeContainer>())];
        Scene.Dialogs.dialogs[(int)DialogType.DynamicSpree] = go;
        List<DynamicSpreeItem> items = [new() { count = 500 }, new() { itemId = 12, count = 7 }, new() { itemId = 13, count = 2 }];
        // Two entries have pointIndex 1: the first shows at once, and after CloseSelf the third, a
        // converting purchase, is expected to show motor 7 as its gold unlock cost, x3000. The
        // middle entry, with pointIndex 0, is never shown.
        DynamicSpreeController.instance.spreeDatas = [new() { pointIndex = 1, contents = items }, new() { contents = items },
            new() { pointIndex = 1, costType = SpreeCostType.BuySpree, isConvert = true, contents = items }];
        DynamicSpreeController.instance.ShowSpreeByPointIndex(1, 0);
        string Shown() => string.Join(" ", d.containers.Select(c => $"{c.sprIcon.spriteName}:{c.labCount.text}:{c.labCount.fontSize}").Prepend(d.titleLabel.text));
        Assert.Equal("领取成功 Icon_UI_More_Gold:x500:35 Icon_Motor_7:M7:30 Icon_UI_Season:x2:35", Shown());
        Assert.Equal("True 成功解锁前2个赛季！", d.tips.activeSelf + " " + d.tipsLabel.text);
        d.CloseSelf();
        Assert.Equal("购买成功 Icon_UI_More_Gold:x500:35 Icon_UI_More_Gold:x3000:35 Icon_UI_Season:x2:35", Shown());
        // The cost object is shared with motor 7, so changing its type and showing the dialog
        // again is expected to redraw that slot with the gem icon.
        cost.type = CostType.Diamond;
        go.SetActive(false);
        go.SetActive(true);
        Assert.Equal("Icon_UI_More_Gem", d.containers[1].sprIcon.spriteName);
    }

    [Fact]
    public void WeeklySignInCountsWeeksAndDays()
    {
        // Today as a day count from 1970-01-01 by local date; the saved login days below are
        // offsets from it.
        int today = (int)(DateTime.Now.Date - new DateTime(1970, 1, 1)).TotalDays;
        foreach (int n in new[] { 1, 2 })
        {
            Scene.Start();
            // Pass 1 saves nothing and expects week 1, count 1. Pass 2 saves a first login 8 days
            // ago, a last login yesterday and a count of 1, and expects week 2, count 2.
            foreach (var (k, v) in new[] { ("FirstLoginDay", today - 8), ("LastLoginDay", today - 1), ("LoginCount", 1) })
                if (n > 1) CommonUtil.SetDataInt(k, v, true);
            var d = Scene.Build<RewardDialog>();
            Scene.Run(0.02f);
            Assert.Equal($"第{n}周签到奖励 {n}", d.title.text + " " + d.count.text);
        }
    }
}
