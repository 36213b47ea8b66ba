/*
 * Drives the two on-screen feedback widgets through the public game calls and checks what they
 * render: the global loading overlay, which a protocol request shows and its reply hides, and the
 * floating notice that ShowFlyText adds under ShowText and later removes.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OverlayTests
{
    [Fact]
    public void LoadingOverlayAnimatesWhileARequestIsOutAndItsReplyHidesIt()
    {
        World.Login();
        GameObject loading = World.Find("CanvasGlobal/loadingPanel");

        SendProtocolLogic.SendProtocol_GetMoneyData();
        Assert.True(loading.activeSelf);
        Host.Frame(0.5f);
        Host.Frame(0.5f);

        // After two Host.Frame(0.5f) steps, both images of the loading panel are expected on their
        // second frame: sprite "2" and "loading_2".
        Assert.Equal("2", loading.GetComponent<LoadingPanel>().img.sprite.name);
        Assert.Equal("loading_2", loading.GetComponent<LoadingPanel>().img1.sprite.name);
        World.Until(() => !loading.activeSelf, "the reply hides the overlay");
    }

    [Fact]
    public void NoticeFloatsUpAndIsGoneAfterTwoSeconds()
    {
        World.Login();
        Transform notices = GameObject.Find("ShowText").transform;

        ShowFlyText.ShowFlyTextLogic("今日广告次数已经用完");
        World.Frames(1);

        Assert.Equal("今日广告次数已经用完", notices.GetChild(0).GetComponent<Text>().text);
        // One frame is enough for the notice to have risen above y = 100.
        Assert.True(notices.GetChild(0).localPosition.y > 100);
        // This frame and the previous one add up to 1 + 1.2 = 2.2, which is past the two-second
        // lifetime, so no notice child should remain.
        World.Frames(1.2);
        Assert.Equal(0, notices.childCount);
    }
}
