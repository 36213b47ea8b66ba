using UnityEngine;

public class LoginLogicPanel : MonoBehaviour {
    // Use this for initialization
    void Awake() {
        // The notice opens only on the first run; the flag is stored as soon as it opens.
        int isShow = PlayerPrefs.GetInt("ISSHOWYINSI", 0);
        if (isShow == 0)
        {
            GameObject.Find("Canvas").transform.Find("YinsiPanel").gameObject.SetActive(true);
            PlayerPrefs.SetInt("ISSHOWYINSI", 1);
        }
     }

    // Use this for initialization
    void Start () {
        // With a stored login, token login starts behind the loading overlay; otherwise
        // pre-verification starts.
        if (UserDataManager.GetInstance().IsLogined())
        {
            GameObject.Find("Canvas").GetComponent<GUIEvents>().ShowLoading(true);
            SendProtocolLogic.SendProtocol_LoginOfToken();
            Debug.LogError("UserDataManager.GetInstance().IsLogined()");
        }
        else
        {
            AndroidGameManager.PreVerify();
            Debug.LogError("AndroidGameManager.PreVerify()");
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// 一键登录：运营商的结果由 SetMessageSDKParam 回来
    /// </summary>
    public void PhoneLoginLogic()
    {
        AndroidGameManager.LoginSecVerify();
    }

    /// <summary>
    /// 微信登录：微信的code由 GetWxCode 回来
    /// </summary>
    public void WXLoginLogic()
    {
        Singleton<GameTempData>.Instance.bindingWX(GameTempData.BDWXT_LOGIN);
    }
}
