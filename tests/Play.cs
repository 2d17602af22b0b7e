using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game through the example's own scene code, on a data folder emptied first, and plays
/// typed commands on it.
/// </summary>
static class Play
{
    public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + System.Environment.ProcessId);

    public static void Start(SystemLanguage language = SystemLanguage.English, bool keepData = false, int width = 750, int height = 1334)
    {
        if (!keepData && Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
        Host.Start(DataPath, language, width, height);
    }

    /// <summary>Runs the commands, one a line, and returns what the last one printed.</summary>
    public static string Do(params string[] commands)
    {
        string said = "";
        foreach (var c in commands)
        {
            said = Host.Do(c);
            Assert.DoesNotContain("nothing shown is named", said);
        }
        return said;
    }

    public static string Show() => Host.Show();

    /// <summary>The result screen shows the win and the level is saved as passed.</summary>
    public static void AssertWon(int level)
    {
        Assert.Contains("icon [cg]", Show());
        Assert.True(Singleton<DataManage>.Instance.levelDataList[level - 1].isPass);
    }

    /// <summary>The result screen shows the loss, with what led to it still shown.</summary>
    public static void AssertLost(string shown)
    {
        var screen = Show();
        Assert.Contains(shown, screen);
        Assert.Contains("icon [sb]", screen);
    }

    /// <summary>What the game prints (Debug.Log, OpenURL) while the commands run.</summary>
    public static string Printed(params string[] commands)
    {
        var printed = new StringWriter();
        var console = System.Console.Out;
        System.Console.SetOut(printed);
        try { Do(commands); }
        finally { System.Console.SetOut(console); }
        return printed.ToString();
    }

    /// <summary>Opens level n from the level select, passing the levels before it first.</summary>
    public static void OpenLevel(int n)
    {
        Start();
        for (int i = 1; i < n; i++)
            Singleton<DataManage>.Instance.SetSelectLevelData(new LevelData { id = i, isPass = true });
        Start(keepData: true);
        Do("tap startBtn", "tap content/" + n, "tap content/" + n);
    }
}
