using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example's scenes with the example's own commands, and reads what the game printed.</summary>
public static class Play
{
    static Play()
    {
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "tests-playerprefs-" + Environment.ProcessId + ".json"));
    }

    /// <summary>A first launch with no saved data: the intro runs into the game scene.</summary>
    public static string Launch(bool offline = false, bool keepSaves = false, float seconds = 12)
    {
        if (!keepSaves) PlayerPrefs.DeleteAll();
        PlayerPrefs.Reload();
        GameVars.gameOverCount = 0;
        Manager.isMute = false;
        sponsor.isOnGame = false;
        iTween.Resume();
        UnityEngine.Random.InitState(7);
        return Output(() =>
        {
            Scenes.Start(offline);
            Host.Execute("wait " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture));
        });
    }

    /// <summary>Launches, then starts a run from the menu's start button.</summary>
    public static string StartRun(bool offline = false)
    {
        Launch(offline);
        return Run("send GameVars startNow", "wait 0.5");
    }

    /// <summary>Runs example commands and returns what they printed.</summary>
    public static string Run(params string[] commands)
    {
        return Output(() => { foreach (string c in commands) Host.Execute(c); });
    }

    static string Output(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try { action(); } finally { Console.SetOut(console); }
        Assert.Empty(Engine.Errors);
        return output.ToString();
    }

    /// <summary>Runs the loop a second at a time until the condition holds, or the time is up.</summary>
    public static bool WaitFor(Func<bool> condition, int seconds)
    {
        for (int i = 0; i < seconds && !condition(); i++) Run("wait 1");
        return condition();
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
}
