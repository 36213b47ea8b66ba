/*
 * Drives a prize-wheel panel. Enabling it shows the remaining spin count and a banner ad, and
 * starts a three-second delay before the close button appears. OpenVideo checks spins and the
 * daily ad quota before playing a rewarded video. RollLogic spins the wheel to a numbered slot,
 * then reveals the matching prize child under getPanel, which CloseGetPanel hides again.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class RollTablePanel : MonoBehaviour {

    public GameObject rollBack;
    public GameObject closeBtn;
    public GameObject lotteryBtn;
    public bool isTest;
    public bool isSecond;
    public float timeNeedParam;
    /// <summary>
    /// Update uses this as elapsed seconds, and RollLogic reuses it as the wheel's target angle.
    /// </summary>
    float needNum;
    public bool isShow;
    public Text lastZhuanPanCountTx;
    public GameObject getPanel;
    public GameObject closeBtnOfGetPanel;
    public float timeOutNum=4f;
    private void OnEnable()
    {
        needNum = 0;
        isShow = true;
        closeBtn.SetActive(false);
        lastZhuanPanCountTx.text = "剩余转盘次数：" + UserDataManager.GetInstance().GetLastZhuanpanNum()+"次";
        AndroidGameManager.showBanner();
    }
	
	// Update is called once per frame
	void Update () {
        if (isShow)
        {
            // isShow turns off once the close button appears, so the count runs only once per
            // enable. OnEnable restarts it.
            needNum += Time.deltaTime;
            if (needNum >= 3)
            {
                closeBtn.SetActive(true);
                isShow = false;
                needNum = 0;
            }
        }
	}

    public void ClosePanelLogic()
    {
        // Hides the banner that OnEnable showed before the panel is deactivated.
        AndroidGameManager.closeBanner();
        gameObject.SetActive(false);
    }

    public void OpenPanelLogic()
    {
        gameObject.SetActive(true);
    }

    public void LotteryLogic()
    {
    }

    /// <summary>
    /// Checks spins left, then today's ad count; only after both pass is source 3 recorded, and the
    /// close button is hidden only while a ready ad plays.
    /// </summary>
    public void OpenVideo()
    {
        if (UserDataManager.GetInstance().GetLastZhuanpanNum() <= 0)
        {
            ShowFlyText.ShowFlyTextLogic("转盘次数已经用完，请明日再试");
            return;
        }
        if (UserDataManager.GetInstance().GetLastAdCount() <= 0)
        {
            ShowFlyText.ShowFlyTextLogic("今日广告次数已经用完");
            return;
        }
        UserDataManager.GetInstance().SetLookAdFromType(GameConstants.LOTTERY_PANEL_TYPE);
        GSJTK.TKEventOfValue("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "LOTTERY_PANEL_TYPE");
        bool isReady = AndroidGameManager.canShowVideo();
        if (!isReady)
        {
            ShowFlyText.ShowFlyTextLogic("广告没有准备好，请稍后重试");
            GSJTK.TKEventOfValue("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "NO_AD_TO_READY");
            UserDataManager.GetInstance().InitVideoLogic();
        }
        else
        {
            closeBtn.SetActive(false);
            AndroidGameManager.showVideo();
        }
    }
    /// <summary>
    /// 抽奖逻辑
    /// </summary>
    /// <param name="index"></param>
    public void RollLogic(int index)
    {
        GSJTK.TKEvent("TK_CLICK_ZHUANPAN_NUM");
        lastZhuanPanCountTx.text = "剩余转盘次数：" + UserDataManager.GetInstance().GetLastZhuanpanNum()+"次";
        rollBack.transform.localRotation = new Quaternion(0, 0, 0, 0);
        lotteryBtn.SetActive(false);
        // Each slot is 60 degrees wide, and the target is 30 degrees into it. Index 1 gives 30 and
        // index 4 gives 210. Adding 1080 gives three full turns before the wheel stops on that
        // slot.
        needNum = 30f+ (index - 1) * 60;
        Debug.LogError("RollLogic=====");
        rollBack.transform.DOLocalRotate(new Vector3(0, 0, -1080f-needNum), 3.5f).OnComplete(()=> {
            lotteryBtn.SetActive(true);
            getPanel.SetActive(true);
            // The prize child is looked up by name, using the index as text, so children must be
            // named 1, 2 and so on.
            getPanel.transform.Find("" + index).gameObject.SetActive(true);
            closeBtn.SetActive(true);
        });

    }

    public void CloseGetPanel()
    {
        // Hides children 1 to 6, which match the six 60-degree slots.
        for (int i = 1; i < 7; i++)
        {
            getPanel.transform.Find("" + i).gameObject.SetActive(false);
        }
        getPanel.SetActive(false);
    }

}
