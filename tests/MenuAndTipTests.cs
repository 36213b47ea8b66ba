/*
 * Logs in through World and clicks menu and settings buttons, checking which panels show, the
 * saved daily toggle, the balance tip and offline play. Restarts with keepPrefs carry PlayerPrefs
 * over; otherwise World.Start gives a fresh data path.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuAndTipTests
{
    /// <summary>
    /// World.Find looks up the first segment by name and the rest under its transform.
    /// </summary>
    const string Menu = "CanvasGlobal/MenuPlay/Image/";

    [Fact]
    public void PlayShowsTheChooseScreenOrPlaysStraightOnWhenToggledToday()
    {
        World.Login();
        Assert.True(World.Find(Menu + "Play").activeSelf);
        Assert.False(World.Find(Menu + "StartButton").activeSelf);

        Program.Click(Menu + "Play");
        Assert.True(World.Find(Menu + "StartButton").activeSelf);
        Assert.False(World.Find(Menu + "Play").activeSelf);
        Program.Click(Menu + "Toggle");
        // The toggle saves its state and today's date under these keys, spelled as they stand.
        Assert.Equal(("TOGGLE_ON", DateTime.Now.ToString("yyyy-MM-dd")), (PlayerPrefs.GetString("TOGGLE_VALUE"), PlayerPrefs.GetString("TOGGL_SET_DATE")));

        // keepPrefs keeps the saved toggle. InGame is called without a login click, so the test
        // expects the game scene to open on its own.
        World.Start(keepPrefs: true);
        World.InGame();
        World.Find("CanvasGlobal/PreFailed").SetActive(true);
        Program.Click(Menu + "Play");
        Assert.False(World.Find(Menu + "StartButton").activeSelf);
        Assert.False(World.Find("CanvasGlobal/PreFailed").activeSelf);

        // A past date makes the stored toggle stale, so the restart reads it back as off.
        PlayerPrefs.SetString("TOGGL_SET_DATE", "2000-01-01");
        World.Start(keepPrefs: true);
        World.InGame();
        Assert.Equal("TOGGLE_OFF", PlayerPrefs.GetString("TOGGLE_VALUE"));
    }

    [Fact]
    public void SettingsOpensThePrivacyPanel()
    {
        World.Login();

        Program.Click("CanvasGlobal/BottomPanel/Panel/SettingBtn");
        Program.Click("CanvasGlobal/SettingPanel/PrivacyBtn");

        Assert.True(World.Find("CanvasGlobal/SettingPanel/YinsiPanel").activeSelf);
    }

    [Fact]
    public void BalanceTipFollowsTheBalanceInYuan()
    {
        World.Login();

        UserDataManager.GetInstance().SetUserMoney(1234);
        // One frame lets the tip refresh. 1234 shows as 12.34, so one unit is a hundredth.
        World.Frames(0.1);

        Assert.Equal("12.34", World.Text("CanvasGlobal/WithdrawTip/Num"));
    }

    [Fact]
    public void OfflineModeHidesTheTipsAndPlayStartsTheLevel()
    {
        World.Login();
        GameConstants.IS_DAN_JI_LOGIC = true;
        SceneManager.LoadScene("game");
        // Two 0.1 s frames let the loaded scene apply offline mode.
        World.Frames(0.2);

        Assert.False(World.Find("CanvasGlobal/WithdrawTip").activeSelf);
        Assert.False(World.Find("CanvasGlobal/BottomPanel/Panel/LeftTip").activeSelf);
        Assert.False(World.Find("CanvasGlobal/BottomPanel/Panel/RightTip").activeSelf);
        Program.Click(Menu + "Play");
        Assert.False(World.Find("CanvasGlobal/MenuPlay").activeSelf);
    }
}
