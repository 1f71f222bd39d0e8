/*
 * Exercises the scene's helper components and part 2 through the Play driver. Each test launches
 * or starts a run, moves time forward with "wait" commands, then checks transforms, texts, sounds
 * or whether named objects exist. The last test instead runs the host assembly as a child process
 * and routes its HTTP through a local listener that holds its reply. While the reply is held, the
 * test confirms the scene keeps running; after release, it polls for the result.
 */
extern alias Part2;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;

/// <summary>The scene helpers and part 2.</summary>
public class HelperTests
{
    /// <summary>
    /// Throws when no object of that name is found, so it only suits objects the scene already
    /// holds.
    /// </summary>
    static Transform At(string name) { return Play.Find(name).transform; }

    [Fact]
    public void MovingHelpersScrollWrapRiseAndTurn()
    {
        Play.StartRun();
        // Placed just inside the wrap edge, so one 0.05 s wait moves it past the edge and it lands
        // at exactly x = 15.
        At("sideScrollGameObj").position = new Vector2(-14.9f, 3);
        // Set above their wrap height, so the next steps send both below zero.
        At("moveY1").localPosition = new Vector2(0, 1070);
        At("part2MoveY").localPosition = new Vector2(0, 1075);
        Play.Run("wait 0.05");
        Assert.Equal(15f, At("sideScrollGameObj").position.x);
        Assert.True(At("moveY1").localPosition.y < 0);
        Assert.True(At("part2MoveY").localPosition.y < 0);
        float x = At("MoveX").position.x;
        float y = At("MoveY").position.y;
        Play.Run("wait 0.05");
        float step = 0.1f * GameVars.instance.groundSpeed; // mainSpeed times groundSpeed, each physics step
        // A 0.05 s wait may run two or three physics steps, so the move must fall between 2 and 3
        // steps, with a small tolerance; with groundSpeed 1 that is 0.2 to 0.3.
        Assert.InRange(At("MoveX").position.x - x, 2 * step - 0.0001f, 3 * step + 0.0001f);
        Assert.True(At("MoveY").position.y > y);
        Assert.True(At("rotateMe").rotation.eulerAngles.z > 0);

        // After the pause menu and its yes button, MoveY must stay put for a full second, which
        // shows that pausing stops the movers.
        Play.Run("send GameVars showPauseMenu");
        y = At("MoveY").position.y;
        Play.Run("send GameVars gotoYes", "wait 1");
        Assert.Equal(y, At("MoveY").position.y);
    }

    [Fact]
    public void VisualHelpersWiggleBlinkHideAndDisable()
    {
        Play.Launch(seconds: 8); // the game scene is built 6.85 s in
        Assert.NotNull(Play.Find("DisableOnSeconds"));
        // One more second after launch removes DisableOnSeconds.
        Play.Run("wait 1");
        Assert.Null(Play.Find("DisableOnSeconds"));

        Assert.True(At("wiggleAnim").localScale.x > 1);
        float blink = At("blinking").localScale.x;
        Play.Run("wait 1.3");
        // Each 1.3 s wait flips the scale between the first value and one minus it, for example 0
        // then 1 then 0.
        Assert.Equal(1 - blink, At("blinking").localScale.x);
        Play.Run("wait 1.3");
        Assert.Equal(blink, At("blinking").localScale.x);

        // Firing down with weapon 2 is what brings out bombAnim; hideThrowBombHand then removes
        // it.
        Play.Run("send Duterte setWeaponPropertiesAndEquipWpn 2", "send Duterte fireGunDown");
        Assert.True(Play.Find("bombAnim") != null);
        Play.Run("send bombAnim hideThrowBombHand");
        Assert.Null(Play.Find("bombAnim"));
    }

    [Fact]
    public void TheMusicObjectOutlivesTheLevelLoad()
    {
        Play.Launch();
        // After the intro, level 1 is loaded; the music object remains while the sponsor object is
        // gone.
        Assert.Equal(1, Engine.LoadedLevel);
        Assert.NotNull(Play.Find("music"));
        Assert.Null(Play.Find("sponsor"));
    }

    [Fact]
    public void TheBestScoreFlagComesOutWhenTheRunBeatsTheBest()
    {
        Play.StartRun();
        // With the best set to 10, the flag waits at x = 12; sixteen kills beat the best, so the
        // flag finishes and moves left.
        GameVars.instance.highscore = 10;
        Play.Run("wait 2");
        Assert.Equal(12f, At("flagBestScore").position.x);
        GameVars.instance.kills = 16;
        Play.Run("wait 3");
        Assert.True(flagBestScore.instance.isDone);
        Assert.True(At("flagBestScore").position.x < 12);
    }

    [Fact]
    public void EnemyAnimationEventsPlaySoundsThrowStonesAndPool()
    {
        Play.StartRun();
        Play.Run("send GameVars generateMatobato", "wait 0.1");
        EnemyAnimation events = Play.Find("enemyMatoSprite").GetComponent<EnemyAnimation>();
        Play.Run("send enemyMatoSprite punch");
        Assert.Same(SoundSystem.instance.sound_punch, SoundSystem.instance.GetComponent<AudioSource>().lastOneShot);
        Play.Run("send enemyMatoSprite throwStone");
        Assert.True(events.matobatoStone.activeSelf);
        Play.Run("send enemyMatoSprite reset");
        // Reset returns the enemy to the pool, so Find no longer sees enemyMato.
        Assert.Null(Play.Find("enemyMato"));
    }

    [Fact]
    public void CheckInternetWritesFalseWhenNoSiteAnswers()
    {
        Play.Launch();
        TextMesh text = Play.Find("internetText").GetComponent<TextMesh>();
        // Runs 0.1 s of scene at a time until the text is filled, giving up after 30 s.
        Assert.True(SpinWait.SpinUntil(() => { Play.Run("wait 0.1"); return text.text != ""; }, TimeSpan.FromSeconds(30)));
        Assert.Equal("false", text.text);
    }

    /// <summary>
    /// Skips output lines until one starts with the prefix; returns null if output ends first.
    /// </summary>
    static string ReadUntil(Process example, string start)
    {
        string line;
        while ((line = example.StandardOutput.ReadLine()) != null && !line.StartsWith(start)) { }
        return line;
    }

    [Fact]
    public async Task CheckInternetWritesTrueWhenTheProxyAnswersAndTheSceneRunsMeanwhile()
    {
        // Port 0 lets the system choose a free port, which the child then receives as its proxy.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        TaskCompletionSource release = new TaskCompletionSource();
        Task answer = Task.Run(() =>
        {
            using TcpClient client = listener.AcceptTcpClient();
            using NetworkStream stream = client.GetStream();
            stream.Read(new byte[4096], 0, 4096);
            // Holds the reply until the test releases it, or for at most 60 s.
            release.Task.Wait(TimeSpan.FromSeconds(60));
            byte[] reply = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok");
            stream.Write(reply, 0, reply.Length);
        });
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Host).Assembly.Location + "\"")
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment["http_proxy"] = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        // A fresh temp file keeps the child's saved data apart from the tests' own.
        start.Environment["UNITY_PLAYERPREFS"] = Path.GetTempFileName();
        using Process example = Process.Start(start);
        example.StandardInput.WriteLine("wait 8");
        example.StandardInput.WriteLine("show internetText");
        Task<string> waiting = Task.Run(() => ReadUntil(example, "internetText:"));
        Assert.Same(waiting, await Task.WhenAny(waiting, Task.Delay(TimeSpan.FromSeconds(20)))); // the scene runs while the proxy holds its answer
        string line = await waiting;
        // Proves the check was still waiting when the scene reported.
        Assert.Contains("text=\"\"", line);
        release.SetResult();
        Stopwatch clock = Stopwatch.StartNew();
        // After release, polls in 0.1 s steps for up to 20 s until the text changes.
        while (line.Contains("text=\"\"") && clock.Elapsed < TimeSpan.FromSeconds(20))
        {
            await Task.Delay(50);
            example.StandardInput.WriteLine("wait 0.1");
            example.StandardInput.WriteLine("show internetText");
            line = ReadUntil(example, "internetText:");
        }
        example.StandardInput.Close();
        example.WaitForExit();
        listener.Stop();
        Assert.Equal("internetText: active=True position=(0.00, 0.00, 0.00) scale=(1.00, 1.00, 1.00) text=\"true\" rotation=(0.00, 0.00, 0.00)", line);
    }
}
