using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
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

    /// <summary>
    /// A new start of the program: nothing left of the last one, new PlayerPrefs unless kept. The
    /// login scene is built and awake; its Start runs with the next frame.
    /// </summary>
    public static void Start(bool keepPrefs = false)
    {
        Application.Quit();
        if (!keepPrefs) Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        output = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(output));
        NetManager.http_front = Server;
        GameConstants.IS_DAN_JI_LOGIC = false;
        GameServer.random = new System.Random();
        UserDataManager.GetInstance().SetWithdraw(0);
        Host.sceneBuilder = Scenes.Build;
        SceneManager.LoadScene("main");
        Host.Frame(0);
    }

    /// <summary>A first start and a one-tap phone login, up to the game scene with the user's data.</summary>
    public static GameServer.User Login()
    {
        Start();
        Program.Click("Canvas/LoginPanel/PhoneLoginBtn");
        InGame();
        return GameServer.users[UserDataManager.GetInstance().GetUserId()];
    }

    public static void InGame()
    {
        Until(() => SceneManager.GetActiveScene().name == "game" && UserDataManager.GetInstance().GetWithdraw() > 0, "the game scene opens with the user's data");
    }

    public static string Text(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    public static string LastNotice()
    {
        Transform notices = GameObject.Find("ShowText").transform;
        return notices.GetChild(notices.childCount - 1).GetComponent<Text>().text;
    }

    /// <summary>Gives the user that balance and binding on the server, and the game the user's data again.</summary>
    public static void SetOnServer(GameServer.User user, int hongbao, int wxFlag)
    {
        user.hongbao = hongbao;
        user.wxFlag = wxFlag;
        SendProtocolLogic.SendProtocol_GetUserInfo();
        Until(() => UserDataManager.GetInstance().GetUserMoney() == hongbao, "the user's data comes again");
    }

    /// <summary>Every pick of the server stand-in's random numbers gives value.</summary>
    public class Fixed : System.Random
    {
        readonly int value;

        public Fixed(int value)
        {
            this.value = value;
        }

        public override int Next(int minValue, int maxValue)
        {
            return value;
        }
    }

    public static GameObject Find(string path)
    {
        return GameObject.Find(path.Split('/')[0]).transform.Find(path.Substring(path.IndexOf('/') + 1)).gameObject;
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
