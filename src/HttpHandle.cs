/*
 * Turns a finished request into game state: the reply's numeric key picks the reply type, and only
 * a status of 200 changes anything, writing values into UserDataManager and refreshing panels
 * found under CanvasGlobal. Logins store the id and token, request the user's data and load the
 * game scene. A wheel red envelope and a successful cash-out each send a follow-up money request,
 * and that reply comes back through here in turn.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reads each reply into the Protocol_* class of its request and applies it.
/// </summary>
public class HttpHandle
{
    public void addHandle(CreateHttpParam param)
    {
        // Runs first for every reply, whatever its key or status, so the overlay is lowered even
        // when the reply is refused or its key unknown.
        LoadingPanel.ShowLoading(false);
        UserDataManager user = UserDataManager.GetInstance();
        // The key is the string SendProtocolLogic stored when building the request; keys with no
        // case below do nothing.
        switch (param.getKeyOfInt())
        {
            case SendProtocolLogic.PHONE_REGISTER:
            case SendProtocolLogic.LOGIN_OF_TOKEN:
                Protocol_TouristLoginData login = Read<Protocol_TouristLoginData>(param);
                // Other statuses fall through with nothing done.
                if (login.status == 200)
                {
                    Logined(login.data.userId, login.data.token);
                }
                break;
            case SendProtocolLogic.WX_LOGIN:
                Protocol_WXBinding wxLogin = Read<Protocol_WXBinding>(param);
                if (wxLogin.status == 200)
                {
                    Logined(wxLogin.data.userId, wxLogin.data.token);
                    // A WX login also fetches the head image from the returned
                    // wxUserInfo.headimgurl.
                    Https.Instance.GetHeadTexture(wxLogin.data.wxUserInfo.headimgurl);
                }
                break;
            case SendProtocolLogic.WX_BINDING:
                if (Read<Protocol_WXBinding>(param).status == 200)
                {
                    // Only the status is used; the flag is set to 1 locally.
                    user.SetWXFlag(1);
                    // GetPanel needs CanvasGlobal in the scene, so these replies only apply once
                    // the game scene is built.
                    GetPanel<GiveMoneyPanel>("GiveMoneyPanel").RefreshUI();
                }
                break;
            case SendProtocolLogic.GET_USER_INFO:
                Protocol_GetUserInfo info = Read<Protocol_GetUserInfo>(param);
                if (info.status == 200)
                {
                    user.SetWXFlag(info.data.wxFlag);
                    user.SetCardFlag(info.data.cardFlag);
                    user.SetHongbaoCashOut(info.data.hongbaoCashOut);
                    user.SetUserMoney(info.data.hongbao);
                    user.SetLastAdCount(info.data.adCount);
                    user.SetLastZhuanpanNum(info.data.zhuanpanCount);
                    user.SetWithdraw(info.data.withdraw);
                    user.SetRandomNum(info.data.randomNum);
                }
                break;
            case SendProtocolLogic.ADD_LOOK_AD_COUNT:
                Protocol_CheckLastAdCount adCount = Read<Protocol_CheckLastAdCount>(param);
                if (adCount.status == 200)
                {
                    user.SetLastAdCount(adCount.data.adCount);
                }
                break;
            case SendProtocolLogic.GET_RED_BAG:
                Protocol_GetNewRedBag redBag = Read<Protocol_GetNewRedBag>(param);
                if (redBag.status == 200)
                {
                    user.SetUserMoney(redBag.data.hongbao);
                    user.SetLastAdCount(redBag.data.adCount);
                    GetRedBagPanel redBagPanel = GetPanel<GetRedBagPanel>("GetRedBagPanel");
                    // The panel gets this envelope's reward, and then its video button is
                    // refreshed for the new ad count.
                    redBagPanel.RefreshUI(redBag.data.rewardhongbao);
                    redBagPanel.RefreshVideoBtn();
                }
                break;
            case SendProtocolLogic.ROLL_TABLE:
                Protocol_RollTable roll = Read<Protocol_RollTable>(param);
                if (roll.status == 200)
                {
                    user.SetLastZhuanpanNum(roll.data.zhuanpanCount);
                    user.SetLastAdCount(roll.data.adCount);
                    GetPanel<RollTablePanel>("RollTablePanel").RollLogic(roll.data.index);
                    // A red envelope prize asks the server for fresh money data, and a power prize
                    // adds rewardNum lives through InitScript.Instance. Other props only spin the
                    // wheel.
                    if (roll.data.propId == GameConstants.ROLL_TABLE_RED_BAG)
                    {
                        SendProtocolLogic.SendProtocol_GetMoneyData();
                    }
                    else if (roll.data.propId == GameConstants.ROLL_TABLE_POWER)
                    {
                        InitScript.Instance.AddLife(roll.data.rewardNum);
                    }
                }
                break;
            case SendProtocolLogic.TAKE_CASH:
                Protocol_TakeCash cash = Read<Protocol_TakeCash>(param);
                if (cash.status == 200)
                {
                    GetPanel<GiveMoneyPanel>("GiveMoneyPanel").ShowTxPanel(cash.data.state);
                    SendProtocolLogic.SendProtocol_GetMoneyData();
                }
                else
                {
                    // Any refused cash-out shows the result panel with state 0 and sends no money
                    // request.
                    GetPanel<GiveMoneyPanel>("GiveMoneyPanel").ShowTxPanel(0);
                }
                break;
            case SendProtocolLogic.GET_EXCHANGE_REPORT:
                Protocol_GetExchangeReport report = Read<Protocol_GetExchangeReport>(param);
                if (report.status == 200)
                {
                    GetPanel<GiveMoneyPanel>("GiveMoneyPanel").RefreshExchangePanel(report.data);
                }
                break;
            case SendProtocolLogic.GET_MONEY_DATA:
                Protocol_GetMoneyData money = Read<Protocol_GetMoneyData>(param);
                if (money.status == 200)
                {
                    user.SetUserMoney(money.data.hongbao);
                    user.SetHongbaoCashOut(money.data.hongbaoCashOut);
                    GiveMoneyPanel moneyPanel = GetPanel<GiveMoneyPanel>("GiveMoneyPanel");
                    // Balances are stored every time, but the money panel is redrawn only while it
                    // is shown.
                    if (moneyPanel.gameObject.activeSelf)
                    {
                        moneyPanel.InitUIMoneyPanel();
                        moneyPanel.RefreshUI();
                    }
                }
                break;
        }
    }

    private static T Read<T>(CreateHttpParam param)
    {
        // A refused reply carries only a status, which is why each case reads data only after
        // checking for 200.
        return JsonConvert.DeserializeObject<T>(param.receiveContent);
    }

    /// <summary>
    /// A login keeps the user's id and token, asks for the user's data, loads the first video ad and
    /// opens the game.
    /// </summary>
    private static void Logined(string userId, string token)
    {
        // Id and token are stored first because SendProtocol_GetUserInfo reads them from
        // UserDataManager when it builds the request.
        UserDataManager.GetInstance().SetUserId(userId);
        UserDataManager.GetInstance().SetServerToken(token);
        SendProtocolLogic.SendProtocol_GetUserInfo();
        UserDataManager.GetInstance().InitVideoLogic();
        SceneManager.LoadScene("game");
    }

    private static T GetPanel<T>(string name)
    {
        // transform.Find also reaches inactive panels, so a hidden panel is still found.
        return GameObject.Find("CanvasGlobal").transform.Find(name).GetComponent<T>();
    }
}
