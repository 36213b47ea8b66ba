/*
 * Drives a cash-out popup and its withdraw, record and result sub-panels. On each enable it
 * rewires every button listener, fills the balance labels and starts a three-second timer, after
 * which Update shows the close button. The withdraw view shows balance, cashed-out total, WeChat
 * binding state and user id. GetMoneyNowLogic sends a cash-out request only when the balance
 * reaches the threshold and WeChat is bound. The record list and result text are filled by
 * RefreshExchangePanel and ShowTxPanel from a protocol list or a state code.
 */
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine;

public class GiveMoneyPanel : MonoBehaviour
{
    public Text canGetMoneyTx;
    public GameObject closeBtn;
    public GameObject openPanelBtn;
    public GameObject withDrawPanel;
    public GameObject closeOfwithDrawPanel;
    public Text lastMoneyTx;
    public Text gotMoneyTx;
    public GameObject exchangeBtn;
    public GameObject bangdingBtn;
    public Text wxDesc;
    public Text withDrawNum;
    public GameObject withdrawNowBtn;
    public GameObject exchangePanel;
    public GameObject closeBtnOfExchangePanel;

    /// <summary>
    /// OnEnable zeroes this and sets isShow; Update counts it up to three seconds and then clears
    /// isShow.
    /// </summary>
    public float showTime;
    public bool isShow;

    public GameObject txPanel;
    public Text txDesc;
    public GameObject closeTxPanelBtn;

    public Text userIdTx; // 用户的id 
    private void OnEnable()
    {
        showTime = 0;
        isShow = true;
        closeBtn.SetActive(false);
        // Removing before adding keeps repeated enables from stacking listeners, so one click sends
        // one request.
        closeBtn.GetComponent<Button>().onClick.RemoveListener(ClosePanelLogic);
        openPanelBtn.GetComponent<Button>().onClick.RemoveListener(OpenWithDrawPanel);
        closeOfwithDrawPanel.GetComponent<Button>().onClick.RemoveListener(CloseWithDrawPanel);
        exchangeBtn.GetComponent<Button>().onClick.RemoveListener(OpenExchangePanel);
        bangdingBtn.GetComponent<Button>().onClick.RemoveListener(OpenWxChatLogic);
        withdrawNowBtn.GetComponent<Button>().onClick.RemoveListener(GetMoneyNowLogic);
        closeBtnOfExchangePanel.GetComponent<Button>().onClick.RemoveListener(CloseExchangePanel);
        closeBtn.GetComponent<Button>().onClick.AddListener(ClosePanelLogic);
        openPanelBtn.GetComponent<Button>().onClick.AddListener(OpenWithDrawPanel);
        closeOfwithDrawPanel.GetComponent<Button>().onClick.AddListener(CloseWithDrawPanel);
        exchangeBtn.GetComponent<Button>().onClick.AddListener(OpenExchangePanel);
        bangdingBtn.GetComponent<Button>().onClick.AddListener(OpenWxChatLogic);
        withdrawNowBtn.GetComponent<Button>().onClick.AddListener(GetMoneyNowLogic);
        closeBtnOfExchangePanel.GetComponent<Button>().onClick.AddListener(CloseExchangePanel);
        InitUIMoneyPanel();

    }
    private void Update()
    {
        if (isShow)
        {
            showTime += Time.deltaTime;
            // Reached once per enable. At 30 fps this takes about 90 frames.
            if (showTime >= 3f)
            {
                closeBtn.SetActive(true);
                isShow = false;
                showTime = 0;
            }
        }
    }


    /// <summary>
    /// 开始提现
    /// </summary>
    public void GetMoneyNowLogic()
    {
        /// 提前检测
        if (UserDataManager.GetInstance().GetUserMoney() < UserDataManager.GetInstance().GetWithdraw() * 100)
        {
            // GetWithdraw is in yuan and the balance in cents, hence the times 100. With a
            // threshold of 1, a balance of 99 cents stops here and 100 passes.
            Debug.LogError("提现金额太小===== 飄字-=====");
            ShowFlyText.ShowFlyTextLogic("达到指定金额才可提现");
            return;
        }
        bool canDraw = UserDataManager.GetInstance().IsBangWxSta();
        if (canDraw)
        {
            // Only the request is sent here; no label is changed in this method.
            SendProtocolLogic.TakeCash();
        }
        else
        {
            ShowFlyText.ShowFlyTextLogic("没有绑定过微信，请先绑定微信");
            Debug.LogError("没有绑定过微信 飄字-=====");
        }
    }
    /// <summary>
    /// 关闭提现记录详情 
    /// </summary>
    public void CloseExchangePanel()
    {
        exchangePanel.SetActive(false);
    }
    /// <summary>
    /// 点击了提现记录按钮 拿到数据 
    /// </summary>
    public void OpenExchangePanel()
    {
        // Only the request is sent; the record panel stays hidden until RefreshExchangePanel is
        // called with the list.
        SendProtocolLogic.GetExchangeReport();
    }
    /// <summary>
    /// 关闭提现ui 面板 
    /// </summary>
    public void CloseWithDrawPanel()
    {
        withDrawPanel.SetActive(false);
    }
    public void OpenWxChatLogic()
    {
        Singleton<GameTempData>.Instance.bindingWX(GameTempData.BDWXT_BINDING);
    }
    /// <summary>
    ///  打开提现面板 
    /// </summary>
    public void OpenWithDrawPanel()
    {
        withDrawPanel.SetActive(true);
        // Labels are rebuilt on every opening, so balance and binding state follow current user
        // data.
        RefreshUI();
    }
    public void ClosePanelLogic()
    {
        this.gameObject.SetActive(false);
    }
    public void InitUIMoneyPanel()
    {
        float money = UserDataManager.GetInstance().GetUserMoney() / 100f;
        // Depends on a direct child named Text; the balance label is found by that path, not by a
        // field.
        this.transform.Find("Text").GetComponent<Text>().text = "余额：" + money + "元";
        canGetMoneyTx.text = "满" + UserDataManager.GetInstance().GetWithdraw() + "元可以提现";
    }
    public void RefreshUI()
    {
        // Cent values are divided by 100f and turned to text by concatenation, so 250 shows as
        // 2.5.
        lastMoneyTx.text = (UserDataManager.GetInstance().GetUserMoney() / 100f) + string.Empty;
        gotMoneyTx.text = (UserDataManager.GetInstance().GetHongbaoCashOut() / 100f) + string.Empty;
        // The bind button is hidden once WeChat is bound, so OpenWxChatLogic can only be clicked
        // while unbound.
        if (UserDataManager.GetInstance().IsBangWxSta())
        {
            wxDesc.text = "微信已经绑定";
            bangdingBtn.SetActive(false);
        }
        else
        {
            wxDesc.text = "你尚未绑定提现账户";
            bangdingBtn.SetActive(true);
        }
        withDrawNum.text = UserDataManager.GetInstance().GetWithdraw() + string.Empty;
        userIdTx.text = "id:" + UserDataManager.GetInstance().GetUserId();
    }

    public void RefreshExchangePanel(Protocol_GetExchangeReportList lst)
    {
        exchangePanel.SetActive(true);
        GameObject content = this.transform.Find("ExchangePanel/Scroll View/Viewport/Content").gameObject;

        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and every old row is removed.
        for (int i = 0; i < content.transform.childCount; i++)
        {
            Destroy(content.transform.GetChild(i).gameObject);
        }

        GameObject itemPre = this.transform.Find("ExchangePanel/item").gameObject;
        Debug.LogError("lst.orderList.Count =====" + lst.orderList.Count);
        for (int i = 0; i < lst.orderList.Count; i++)
        {
            // Each clone is set active, whatever state the template is in.
            GameObject go = GameObject.Instantiate<GameObject>(itemPre, content.transform);
            // Rows are placed by hand 80 units apart: row 0 at y -50, row 1 at -130, row 2 at
            // -210. The content size is not changed here.
            go.transform.localPosition = new Vector3(200, -50 - i * 80, 0);
            go.SetActive(true);
            Protocol_GetExchangeReportData lstItem = lst.orderList[i];
            string time = StampToDateTime(lstItem.date);
            go.transform.GetComponent<Text>().text = time;
            int state = lstItem.state;
            int money = UserDataManager.GetInstance().GetWithdraw();
            // State codes are 1 pending, 2 success and 0 failure. Any other value leaves the desc
            // text as the template had it.
            switch (state)
            {
                case 1:
                    go.transform.Find("desc").GetComponent<Text>().text = "提现审核中，请耐心等待...";
                    break;
                case 2:
                    go.transform.Find("desc").GetComponent<Text>().text = "成功提现" + money + "元";
                    break;
                case 0:
                    go.transform.Find("desc").GetComponent<Text>().text = "提现失败";
                    break;
                default:
                    break;
            }
        }
    }

    public void ShowTxPanel(int state)
    {
        txPanel.SetActive(true);
        // Uses the same codes as the record list. Any other state opens the panel with whatever
        // text it had before.
        if (state == 2)
        {
            txDesc.text = "提现成功";
        }
        else if (state == 1)
        {
            txDesc.text = "提现审核中...";
        }
        else if (state == 0)
        {
            txDesc.text = "目前提现人数过于火爆，请稍后重试";
        }
    }

    public void CloseTxPanel()
    {
        txPanel.SetActive(false);
    }

    private string StampToDateTime(string time)
    {
        // Only the first ten characters are read, the seconds part of a Unix stamp, so
        // 1700000000123 becomes 1700000000. A string shorter than ten characters makes Substring
        // throw.
        time = time.Substring(0, 10);
        double timeStamp = System.Convert.ToInt64(time);
        System.DateTime dtStart = new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        // The epoch value has Unspecified kind, which ToLocalTime treats as UTC, so the text is
        // shown in the device's time zone.
        dtStart = dtStart.AddSeconds(timeStamp).ToLocalTime();
        return dtStart.ToString("yyyy-MM-dd HH:mm:ss");
    }
}
