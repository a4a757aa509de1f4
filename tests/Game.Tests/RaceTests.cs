/*
 * Check the race start countdown board: the order of its digits and sounds, which play menu it
 * opens at the end, and that disabling it midway resets it. Board builds it on a fresh scene with
 * a UISprite on each digit so alpha can be checked. The tests step CountDownTime from 3 to 0, one
 * second per value.
 */
using UnityEngine;
using Xunit;

public class RaceTests
{
    static CountDownBoard Board()
    {
        Scene.Start();
        GameData.selectedLevel = new LevelData { CountDownTime = 4 };
        return Scene.Build<CountDownBoard>(c =>
        {
            foreach (GameObject digit in new[] { c.countDownOne, c.countDownTwo, c.countDownThree, c.countDownGO })
                digit.AddComponent<UISprite>();
        });
    }

    [Fact]
    public void CountdownShowsEachDigitThenThePlayMenu()
    {
        CountDownBoard board = Board();
        // The digits are listed in display order, so for CountDownTime n only digits[3 - n] is
        // active at the half-second mark: 3 shows Three and 0 shows GO.
        GameObject[] digits = { board.countDownThree, board.countDownTwo, board.countDownOne, board.countDownGO };
        string log = Scene.Log(() =>
        {
            for (int n = 3; n >= 0; n--)
            {
                GameData.selectedLevel.CountDownTime = n;
                Scene.Run(0.5f);
                for (int i = 0; i < 4; i++)
                    Assert.Equal(i == 3 - n, digits[i].activeSelf);
                Scene.Run(0.5f);
            }
            // The play menu opens only a second after the last value. The log holds one sound per
            // digit and then the looping music.
            Assert.False(Scene.Shown(MenuType.PLAY));
            Scene.Run(1f);
        });
        Assert.Equal(new[] { "Sound: clip", "Sound: clip", "Sound: clip", "Sound: clip", "Music: clip (loop)" }, log.Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
        Assert.False(board.countDownGO.activeSelf);
        Assert.True(Scene.Shown(MenuType.PLAY));
    }

    [Fact]
    public void CountdownInButtonModeOrGuideOpensTheButtonMenu()
    {
        foreach (bool guide in new[] { false, true })
        {
            Board();
            // Either button mode or the guide scene opens BUTTON_PLAY in place of PLAY.
            GameData.isButtonMode = !guide;
            GameData.isInGuideScene = guide;
            for (int n = 3; n >= 0; n--)
            {
                GameData.selectedLevel.CountDownTime = n;
                Scene.Run(1f);
            }
            Scene.Run(1f);
            Assert.True(Scene.Shown(MenuType.BUTTON_PLAY));
            Assert.False(Scene.Shown(MenuType.PLAY));
        }
    }

    [Fact]
    public void CountdownDisabledHalfwayStartsOverClean()
    {
        CountDownBoard board = Board();
        for (int n = 3; n >= 0; n--)
        {
            GameData.selectedLevel.CountDownTime = n;
            Scene.Run(1f);
        }
        // A FinishCountDown or HideGo call is pending at this point. The enable cycle must cancel
        // both, hide every digit and restore scale and alpha to 1, so no play menu opens later.
        Assert.True(board.IsInvoking("FinishCountDown") || board.IsInvoking("HideGo"));
        board.gameObject.SetActive(false);
        board.gameObject.SetActive(true);
        foreach (GameObject digit in new[] { board.countDownOne, board.countDownTwo, board.countDownThree, board.countDownGO })
        {
            Assert.False(digit.activeSelf);
            Assert.Equal(1f, digit.transform.localScale.x);
            Assert.Equal(1f, digit.GetComponent<UISprite>().alpha);
        }
        Assert.False(board.IsInvoking("HideGo") || board.IsInvoking("FinishCountDown"));
        Scene.Run(2f);
        Assert.False(Scene.Shown(MenuType.PLAY));
    }
}
