/*
 * Build every test's scene over a cleared engine. Start resets engine state, singletons and
 * GameData, then builds the dialog and menu roots, the sound manager, the player and the prop data
 * that the other helpers and tests read. Build, Run, Log and Shown are the tools the tests use to
 * create prefabs, advance time, capture console output and check visibility. Because all of this
 * lives in static state, test parallelization is turned off for the assembly.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds the scene the way the game's host does, over a fresh engine and game state.</summary>
static class Scene
{
    /// <summary>
    /// Set by Start and read by Shown and the tests.
    /// </summary>
    public static DialogRootController Dialogs;
    public static MenuRootController Menus;
    public static PlayExeMessage Player;

    public static T Build<T>(Action<T> setup = null) where T : MonoBehaviour
    {
        // The prefab is found by the component's type name. Setup runs before activation so that
        // enable-time code sees the configured values.
        GameObject go = (GameObject)Resources.Load(typeof(T).Name);
        T component = go.GetComponent<T>();
        setup?.Invoke(component);
        go.SetActive(true);
        return component;
    }

    /// <summary>
    /// Placeholder objects start inactive, so a test can tell which ones the code turns on.
    /// </summary>
    public static GameObject[] Blank(int count) => Enumerable.Range(0, count).Select(i =>
    {
        GameObject go = new GameObject("blank" + i);
        go.SetActive(false);
        return go;
    }).ToArray();

    public static void Run(float seconds)
    {
        // Advances in fixed 0.02 second steps, rounding the count: 0.6 gives 30 steps, 0.02 gives
        // 1 and 1.9 gives 95.
        for (int i = 0; i < Math.Round(seconds / 0.02f); i++)
            Engine.Step(0.02f);
    }

    /// <summary>What the engine logs while the action runs.</summary>
    public static string Log(Action action)
    {
        // The finally restores the console even when an assertion inside the action throws.
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try { action(); } finally { Console.SetOut(console); }
        return log.ToString();
    }

    /// <summary>
    /// The enum value is the index into the root's object array.
    /// </summary>
    public static bool Shown(DialogType type) => Dialogs.dialogs[(int)type].activeSelf;
    public static bool Shown(MenuType type) => Menus.menus[(int)type].activeSelf;

    /// <summary>Fresh engine, game state and singletons; the roots, the sound, the player and 8 props costing 5 diamonds.</summary>
    public static void Start()
    {
        Engine.Clear();
        // Every static field named instance in the game assembly is reset. Public ones on plain
        // classes get a new object, while MonoBehaviour singletons and non-public fields are
        // cleared to null.
        foreach (Type t in typeof(GameData).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.Name == "instance"))
                f.SetValue(null, f.IsPublic && !typeof(MonoBehaviour).IsAssignableFrom(t) ? Activator.CreateInstance(t) : null);
        // Public GameData fields go back to their type defaults, except GrayedColor, which tests
        // compare against.
        foreach (FieldInfo f in typeof(GameData).GetFields().Where(f => f.Name != "GrayedColor"))
            f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
        com.evlero.billing.BillingManager.paid = false;
        // Eight props, each typed by its index and costing 5 diamonds.
        GameData.propDatas = Enumerable.Range(0, 8).Select(i => new PropData { buyCost = new CostInfo { type = CostType.Diamond, value = 5 }, propInfo = new PropInfo { type = (PropType)i } }).ToArray();
        // One hidden placeholder per DialogType value and four for menus; the click-blocking layer
        // is hidden too.
        Dialogs = Build<DialogRootController>(d => d.dialogs = Blank(Enum.GetValues(typeof(DialogType)).Length));
        Menus = Build<MenuRootController>(m => { m.menus = Blank(4); m.unClickLayer.SetActive(false); });
        // All sounds share one clip named clip, which is why logs read Sound: clip.
        Build<SoundManager>(s => s.countDown = s.countDownGO = s.buySuccess = s.gameBackGround = new AudioClip { name = "clip" });
        Player = Build<PlayExeMessage>();
        // The selected-prop info gets props 1 to 7, leaving out prop 0.
        Build<PropSelectedInfo>(p => p.propDatas = GameData.propDatas.Skip(1).ToArray());
    }
}
