/*
 * Runs a red-bag reward popup. On each enable it shows the video button and hides both close
 * buttons, and Update reveals them once three seconds of frame time have passed. OpenVideo checks
 * the remaining daily ad count and whether a video is ready, then marks the user data and plays a
 * video tagged with the get-red-bag type. CloseThisPanel may instead play a video tagged with the
 * close-panel type when no such video was watched, with the chance set by GetAdsRandomNum.
 * Otherwise it hides the panel, clears the watched flag and puts the level back to Playing.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class GetRedBagPanel : MonoBehaviour
{
    public GameObject LastMoney;
    public GameObject manMoneyLb;
    public GameObject closeBtn;
    public GameObject openVideoBtn; // 表示opnenvideo 按钮
    public GameObject canGetMoneyNum; // 表示可以领取的红包总数额

    public float showTime;
    public bool isShowClose;

    public GameObject closeAllBtn;

    /// <summary>
    /// Becomes true only when the three-second delay in Update finishes.
    /// </summary>
    public bool isInitOver;
    public void Awake()
    {

    }
    private void OnEnable()
    {
        // These fields reset on every enable, so each opening restarts the 3-second delay and
        // hides both close buttons again.
        isInitOver = false;
        // Removing first keeps repeated enables from registering CloseThisPanel more than once.
        closeBtn.GetComponent<Button>().onClick.RemoveListener(CloseThisPanel);
        closeBtn.GetComponent<Button>().onClick.AddListener(CloseThisPanel);
        openVideoBtn.SetActive(true);
        closeBtn.SetActive(false);
        closeAllBtn.SetActive(false);
        showTime = 0;
        isShowClose = true;
    }
    private void Update()
    {
        if (isShowClose)
        {
            showTime += Time.deltaTime;
            // showTime adds up frame deltas, so at about 0.05 s per frame it takes 60 frames. It
            // is then zeroed and isShowClose cleared, so this block runs once per enable.
            if (showTime >= 3)
            {
                isInitOver = true;
                closeBtn.SetActive(true);
                closeAllBtn.SetActive(true);
                showTime = 0;
                isShowClose = false;

            }
        }
    }
    public void OpenVideo()
    {
        // A remaining count of zero or below stops here, before any tracking event is sent.
        if (UserDataManager.GetInstance().GetLastAdCount() <= 0)
        {
            ShowFlyText.ShowFlyTextLogic("今日广告次数已经用完");
            return;
        }

        GSJTK.TKEventOfValue("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "GET_RED_BAG_TYPE");
        bool isReady = AndroidGameManager.canShowVideo();
        if (isReady == false)
        {
            /// 提示飄字 ， 广告没有
            ShowFlyText.ShowFlyTextLogic("广告没有准备好，请稍后重试");
            GSJTK.TKEventOfValue("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "NO_AD_TO_READY");
            UserDataManager.GetInstance().InitVideoLogic();
        }
        else
        {
            // The watched flag set here makes CloseThisPanel skip its random ad and close at once.
            UserDataManager.GetInstance().SetIsLookedGetRedBag(true);
            UserDataManager.GetInstance().SetLookAdFromType(GameConstants.GET_RED_BAG_TYPE);
            AndroidGameManager.showVideo();
        }
    }
    public void CloseThisPanel()
    {
        ///此处要复用 随机广告 
        Debug.LogError("UserDataManager.GetInstance().GetIsLookedGetRedBag()===="+UserDataManager.GetInstance().GetIsLookedGetRedBag());
        if (!UserDataManager.GetInstance().GetIsLookedGetRedBag())
        {
            // Random.Range with int bounds excludes the upper bound, so randomNum is 1 to 99. With
            // GetAdsRandomNum at 30, rolls 1 to 30 show the ad and leave the panel open.
            int randomNum = Random.Range(1, 100);
            Debug.LogError("当前随机的参数 是======" + randomNum + "服务器给过来的参数是======" + UserDataManager.GetInstance().GetAdsRandomNum());
            // The ad source type is set before the roll, so it changes even when no ad plays.
            UserDataManager.GetInstance().SetLookAdFromType(GameConstants.CLOSE_RED_BAG_PANEL_TYPE); /// 设置 项 
            if (randomNum <= UserDataManager.GetInstance().GetAdsRandomNum())
            {
                Debug.LogError(" 成功进入了 关闭广告 误出 广告逻辑=======");
                GSJTK.TKEventOfValue("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "CLOSE_RED_BAG_PANEL_CLICK");
                AndroidGameManager.showVideo();
                return;
            }

        }
        this.gameObject.SetActive(false);
        // Clearing the flag on close lets the random ad be rolled again the next time the panel
        // closes.
        UserDataManager.GetInstance().SetIsLookedGetRedBag(false);
        LevelManager.Instance.gameStatus = GameState.Playing;
    }
    public void RefreshUI(int willGetNum)
    {
        // Money is held in cents, so 1234 is shown as 余额：12.34元.
        float money = UserDataManager.GetInstance().GetUserMoney() / 100f;
        LastMoney.GetComponent<Text>().text = "余额：" + money + "元";
        manMoneyLb.GetComponent<Text>().text = "满" + UserDataManager.GetInstance().GetWithdraw() + "元可以提现";
        float willGetNumMoney = willGetNum / 100f;
        canGetMoneyNum.GetComponent<Text>().text = willGetNumMoney + "元";
    }

    public void RefreshVideoBtn()
    {
        openVideoBtn.SetActive(false);
    }

    public void OpenPanel()
    {
        this.gameObject.SetActive(true);
    }
}
