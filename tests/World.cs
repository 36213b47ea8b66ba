using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a player would, against the server stand-in on a loopback port, and runs its
/// frames.
/// </summary>
static class World
{
    public static readonly string Server = StartServer();
    static StringWriter output;

    static string StartServer()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GameServer.Start(port);
        return "http://127.0.0.1:" + port;
    }

    /// <summary>What the game, its stand-ins and the server printed since the start.</summary>
    public static string Output => output.ToString();

    /// <summary>A new start of the program: nothing left of the last one, new PlayerPrefs unless kept.</summary>
    public static void Start(bool keepPrefs = false)
    {
        Host.Reset();
        if (!keepPrefs) Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        output = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(output));
        NetManager.http_front = Server;
        GameContonts.IS_DAN_JI_LOGIC = false;
        UserDataManager.GetInstance().SetWithdraw(0);
    }

    /// <summary>Runs frames until done holds, in real time as the replies come.</summary>
    public static void Until(Func<bool> done, string what)
    {
        for (int i = 0; i < 1000 && !done(); i++)
        {
            Host.Frame(0.02f);
            Thread.Sleep(5);
        }
        Assert.True(done(), what);
    }

    /// <summary>Runs frames of 0.1 s for about that many seconds of game time.</summary>
    public static void Frames(double seconds)
    {
        for (int i = 0; i < seconds * 10; i++) Host.Frame(0.1f);
    }
}
