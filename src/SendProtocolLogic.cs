/// <summary>
/// Builds each request (its numeric key, the user's id and token, and what it needs) and hands it
/// to Https.
/// </summary>
public class SendProtocolLogic
{
    /// <summary>
    /// These keys travel both as the key parameter and as param.key, which HttpHandle switches on,
    /// so a new request needs a constant here and a case there.
    /// </summary>
    public const int PHONE_REGISTER = 1001;
    public const int LOGIN_OF_TOKEN = 1002;
    public const int WX_LOGIN = 1003;
    public const int WX_BINDING = 1004;
    public const int GET_USER_INFO = 1005;
    public const int ADD_LOOK_AD_COUNT = 1006;
    public const int GET_RED_BAG = 1007;
    public const int ROLL_TABLE = 1008;
    public const int TAKE_CASH = 1009;
    public const int GET_EXCHANGE_REPORT = 1010;
    public const int GET_MONEY_DATA = 1011;

    private static CreateHttpParam CreateParam(int key, string userId, string token)
    {
        CreateHttpParam param = new CreateHttpParam();
        // The key is kept as a string for the reply handler and is also sent as a parameter.
        param.key = key.ToString();
        param.append("key", key);
        param.append("userId", userId);
        param.append("token", token);
        return param;
    }

    /// <summary>
    /// Reads id and token at call time, so requests built this way only carry an account after a
    /// login has stored one.
    /// </summary>
    private static CreateHttpParam CreateParam(int key)
    {
        return CreateParam(key, UserDataManager.GetInstance().GetUserId(), UserDataManager.GetInstance().GetServerToken());
    }

    private static void Send(int key)
    {
        Https.Instance.send(CreateParam(key));
    }

    /// <summary>
    /// 一键登录：运营商的参数注册
    /// </summary>
    public static void SendProtocol_PhoneRegister()
    {
        // Sent with an empty id and token; the login reply supplies both.
        CreateHttpParam param = CreateParam(PHONE_REGISTER, string.Empty, string.Empty);
        param.append("opToken", Singleton<GameTempData>.Instance.opToken);
        param.append("phoneToken", Singleton<GameTempData>.Instance.token);
        param.append("operator", Singleton<GameTempData>.Instance.operatorvalue);
        Https.Instance.send(param);
    }

    /// <summary>
    /// 本地存储的token登录
    /// </summary>
    public static void SendProtocol_LoginOfToken()
    {
        // Uses GetLocalUserId and GetLocalToken, not the GetUserId and GetServerToken pair that
        // the other requests send.
        Https.Instance.send(CreateParam(LOGIN_OF_TOKEN, UserDataManager.GetInstance().GetLocalUserId(), UserDataManager.GetInstance().GetLocalToken()));
    }

    public static void SendProtocol_WXLogin()
    {
        CreateHttpParam param = CreateParam(WX_LOGIN, string.Empty, string.Empty);
        param.append("code", Singleton<GameServerData>.Instance.wxLoginCode);
        Https.Instance.send(param);
    }

    public static void SendProtocol_WXBinding()
    {
        CreateHttpParam param = CreateParam(WX_BINDING);
        // The same wxLoginCode as WX login, but sent with the current account's id and token.
        param.append("code", Singleton<GameServerData>.Instance.wxLoginCode);
        Https.Instance.send(param);
    }

    public static void SendProtocol_GetUserInfo()
    {
        Send(GET_USER_INFO);
    }

    public static void SendProtocol_AddLookAdCount()
    {
        Send(ADD_LOOK_AD_COUNT);
    }

    public static void SendProtocol_GetRedBagLogic()
    {
        Send(GET_RED_BAG);
    }

    public static void SendProtocol_Roll_Table_Logic()
    {
        Send(ROLL_TABLE);
    }

    /// <summary>
    /// Like the sends around it, this carries only the key, user id and token.
    /// </summary>
    public static void TakeCash()
    {
        Send(TAKE_CASH);
    }

    public static void GetExchangeReport()
    {
        Send(GET_EXCHANGE_REPORT);
    }

    public static void SendProtocol_GetMoneyData()
    {
        Send(GET_MONEY_DATA);
    }
}
