/*
 * Stores the WeChat login code. It then sends a login request, showing the loading overlay on
 * "Canvas", or a binding request, depending on the mode set earlier in
 * GameTempData.bindingWXcallBackSta.
 */
using UnityEngine;

public class GameServerData : Singleton<GameServerData>
{
    /// <summary>
    /// 微信的登陆code，只与具体登陆时使用
    /// </summary>
    public string wxLoginCode = string.Empty;

    public void SetWXCode(string param)
    {
        wxLoginCode = param;
        Debug.LogError("paramparamparam====" + "==GameTempData.Instance.bindingWXcallBackSta"+ GameTempData.Instance.bindingWXcallBackSta);
        // Any value other than BDWXT_LOGIN, BDWXT_BINDING included, takes the binding branch.
        if (GameTempData.Instance.bindingWXcallBackSta == GameTempData.BDWXT_LOGIN)
        {
            GameObject.Find("Canvas").GetComponent<GUIEvents>().ShowLoading(true);
            SendProtocolLogic.SendProtocol_WXLogin();
        }
        else
        {
            SendProtocolLogic.SendProtocol_WXBinding();
        }

    }

}
