/*
 * Drives the game through World and checks the analytics and ad output and how ScreenData sizes
 * the layout. The analytics tests start with World.Start, which resets the output and the offline
 * flag; the screen tests set Screen and ScreenData statics directly.
 */
using UnityEngine;
using Xunit;

public class AnalyticsAndScreenTests
{
    [Fact]
    public void EventsAndTheVideoChargeGoOutUnderOneId()
    {
        World.Start();
        new GameObject("AndroidGameManager").AddComponent<AndroidGameManager>();

        GSJTK.TKEventOfValue("TK_OPEN_VIDEO_SUCCESS_NEW", null);
        UserDataManager.GetInstance().InitVideoLogic();
        // Read before the video plays, so both charge lines below must carry this same id.
        string id = UserDataManager.GetInstance().GetAdTransId();
        AndroidGameManager.showVideo();
        World.Frames(0.1);

        Assert.Contains("OnEvent TK_OPEN_VIDEO_SUCCESS_NEW {TK_OPEN_VIDEO_SUCCESS_NEW: TK_OPEN_VIDEO_SUCCESS_NEW}", World.Output);
        Assert.Contains("OnChargeRequest " + id + " ", World.Output);
        Assert.Contains("OnChargeSuccess " + id, World.Output);
    }

    [Fact]
    public void OfflineModeSendsNoEvent()
    {
        World.Start();
        // Set after World.Start, because World.Start resets this flag to false.
        GameConstants.IS_DAN_JI_LOGIC = true;

        GSJTK.TKEvent("TK_VIDEO_CLICK_NUM");
        GSJTK.TKEventOfValue("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "GET_POWER_TYPE");

        Assert.DoesNotContain("[TalkingData] OnEvent", World.Output);
    }

    [Fact]
    public void MarginsFollowTheScreenSize()
    {
        ScreenData.IsNewlogic = true;
        Screen.width = 1366;
        Screen.height = 768;
        // Margins are recomputed here, so each change of screen size is followed by this call.
        ScreenData.ResetSceneData();
        Assert.Equal((277, 277, 156, 156), (ScreenData.GetDiffLeft(), ScreenData.GetDiffRight(), ScreenData.GetDiffTop(), ScreenData.GetDiffBottom()));

        Screen.width = 1280;
        Screen.height = 1024;
        ScreenData.ResetSceneData();
        Assert.Equal((320, 256), (ScreenData.GetDiffLeft(), ScreenData.GetDiffTop()));

        ScreenData.IsNewlogic = false;
        Screen.width = 1920;
        Screen.height = 1440;
        ScreenData.ResetSceneData();
        Assert.Equal((0, -180), (ScreenData.GetDiffLeft(), ScreenData.GetDiffTop()));
    }

    [Fact]
    public void UiScaleShrinksOnlyBelowSixteenByNine()
    {
        Screen.width = 1440;
        Screen.height = 1080;
        // 0.75 is (1440/1080) ÷ (16/9), a 4:3 screen against 16:9. The last argument is the number
        // of decimal places compared.
        Assert.Equal(0.75f, ScreenData.GetCur2DUIScale(), 3);
        Assert.Equal(0.75f, ScreenData.GetCurUiRootScale(), 3);

        Screen.width = 2340;
        Screen.height = 1080;
        Assert.Equal(1f, ScreenData.GetCur2DUIScale());
    }
}
