using UnityEngine;

public class GameTempData : Singleton<GameTempData>
{
    /// <summary>
    /// 微信登陆
    /// </summary>
    public const int BDWXT_LOGIN = 0;
    /// <summary>
    /// 微信绑定
    /// </summary>
    public const int BDWXT_BINDING = 1;
    public int cur_max_lv = -1;//用于动物上放屏幕第一次彩蛋算倒计时
    public int comboAnimalDoubleLvCount;
    public int bindingWXcallBackSta = BDWXT_LOGIN;

    /// <summary>
    /// 是否要展示新手引导
    /// </summary>
    public bool isShowGuide = false;
    public Texture2D headTexture;

    /// <summary>
    /// 运营商参数
    /// </summary>
    public string operatorvalue;

    /// <summary>
    /// 运营商token
    /// </summary>
    public string opToken;

    /// <summary>
    /// 平台token
    /// </summary>
    public string token;

    /// <summary>
    /// 绑定微信
    /// </summary>
    public void bindingWX(int type =GameTempData.BDWXT_LOGIN)
    {
        // Must be set before WeChat opens, because SetWXCode reads it when the code comes back to
        // choose between login and binding.
        bindingWXcallBackSta = type;
        AndroidGameManager.OpenWeiXin();
    }
    
    public bool isHeadNull()
    {
        return headTexture == null;
    }

}
