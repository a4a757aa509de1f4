// The start: builds the race screen from the game's classes, runs the 3-2-1-GO countdown, then
// uses a nitro. The engine's log (sounds, analytics, server) goes to the console.
using System;
using UI;
using UnityEngine;

static class Program
{
    /// <summary>
    /// Loads a new inactive object for T by its type name and runs setup while the object is still
    /// inactive. Only then does it activate the object, so T's Awake and OnEnable already see the
    /// fields that setup assigned.
    /// </summary>
    static T Build<T>(Action<T> setup) where T : MonoBehaviour
    {
        GameObject go = (GameObject)Resources.Load(typeof(T).Name);
        T component = go.GetComponent<T>();
        setup(component);
        go.SetActive(true);
        return component;
    }

    /// <summary>
    /// Inactive placeholders named blank0, blank1 and so on, so a screen can switch one on and a
    /// caller can test activeSelf.
    /// </summary>
    static GameObject[] Blank(int count)
    {
        GameObject[] objects = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            objects[i] = new GameObject("blank" + i);
            objects[i].SetActive(false);
        }
        return objects;
    }

    static void Main()
    {
        GameData.selectedLevel = new LevelData { CountDownTime = 4 };
        // Eight props of types 0 to 7, each bought for 5 diamonds; index 7 is the one whose saved
        // count is seeded to 2.
        GameData.propDatas = new PropData[8];
        for (int i = 0; i < 8; i++)
            GameData.propDatas[i] = new PropData { buyCost = new CostInfo { type = CostType.Diamond, value = 5 }, propInfo = new PropInfo { type = (PropType)i } };
        CommonUtil.SetDataInt("Prop7Count", 2, true);

        // One placeholder per DialogType value, so indexing dialogs by any (int)DialogType stays
        // in range.
        Build<DialogRootController>(d => d.dialogs = Blank(Enum.GetValues(typeof(DialogType)).Length));
        MenuRootController menus = Build<MenuRootController>(m => m.menus = Blank(4));
        Build<SoundManager>(s =>
        {
            s.countDown = new AudioClip { name = "countDown" };
            s.countDownGO = new AudioClip { name = "countDownGO" };
            s.gameBackGround = new AudioClip { name = "gameBackGround" };
        });
        PlayExeMessage player = Build<PlayExeMessage>(p => { });
        Build<PropSelectedInfo>(p => p.propDatas = GameData.propDatas[1..]);
        Build<CountDownBoard>(c =>
        {
            foreach (GameObject digit in new[] { c.countDownOne, c.countDownTwo, c.countDownThree, c.countDownGO })
                digit.AddComponent<UISprite>();
        });
        UseAddNitroButton nitroButton = Build<UseAddNitroButton>(b => { });

        // At 0.02 s per frame, 50 frames make one second; the loop ends only once the PLAY menu
        // object becomes active.
        for (int frame = 0; !menus.menus[(int)MenuType.PLAY].activeSelf; frame++)
        {
            // The pre-decrement prints the new value: starting from 4, frames 0, 50, 100 and 150
            // print 3, 2, 1 and 0, and the check above 0 stops it there.
            if (frame % 50 == 0 && GameData.selectedLevel.CountDownTime > 0)
                Console.WriteLine("CountDownTime " + --GameData.selectedLevel.CountDownTime);
            Engine.Step(0.02f);
        }
        Console.WriteLine("PLAY menu shown at " + Time.time.ToString("0.00") + " s");

        // Calls OnClick on every behaviour of the button's object, then runs 150 frames (3 s)
        // before reading the results.
        nitroButton.gameObject.SendMessage("OnClick");
        for (int frame = 0; frame < 150; frame++)
            Engine.Step(0.02f);
        Console.WriteLine("nitro " + player.nitro + ", saved Prop7Count " + CommonUtil.GetDataInt("Prop7Count", 0));
    }
}
