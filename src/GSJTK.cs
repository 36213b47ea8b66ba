/*
 * Static wrapper over TalkingData analytics. InitTk starts the session with the channel from
 * AndroidGameManager, then sets the account to the device id with the app version as server. The
 * event methods send only when GameConstants.IS_DAN_JI_LOGIC is false, and the charge pair records
 * each rewarded video as an order keyed by its id.
 */
using UnityEngine;
using System.Collections.Generic;

public class GSJTK
{
	public const string TK_KEY="YOUR_TALKINGDATA_APP_ID";
	public const bool LOG_TK=true;
	public const string TK_VIDEO_SHOW_SUCCESS="TK_VIDEO_SHOW_SUCCESS";
	public const string TK_VIDEO_CLICK_NUM="TK_VIDEO_CLICK_NUM";
	public const string TK_CLICK_ZHUANPAN_NUM="TK_CLICK_ZHUANPAN_NUM";//每日转盘次数

	public const string TK_FIVE_STEP_TO_OPEN_RED_BAG="TK_FIVE_STEP_TO_OPEN_RED_BAG";
	public const string TK_FIVE_STEP_TO_LOOK_VIDEO="TK_FIVE_STEP_TO_LOOK_VIDEO";
	public const string TK_LOOK_VIDEO_TO_GET_PROP_MAP="TK_LOOK_VIDEO_TO_GET_PROP_MAP";
	public const string TK_LEVEL_DATA_MAP="TK_LEVEL_DATA_MAP";
	public const string  TK_OPEN_VIDEO_CLICK_NEW="TK_OPEN_VIDEO_CLICK_NEW_RIGHT";
	public const string  TK_OPEN_VIDEO_SUCCESS_NEW="TK_OPEN_VIDEO_SUCCESS_NEW";

	public static void InitTk(){
		TalkingDataGA.OnStart (TK_KEY,getChannelID());
		setAccount ();
	}


	public static string getChannelID(){
		string channelId = AndroidGameManager.GetChannel ();//获取渠道信息

		Debug.LogError ("渠道为" + channelId);

		return channelId;

	}

	public static void TKEvent(string eventKey){
		if (!GameConstants.IS_DAN_JI_LOGIC) {
			Dictionary<string, object> map = new Dictionary<string, object> ();
			// The flag is checked here and again in the two-argument overload.
			TKEvent (eventKey, map);
		}
	}

	public static void TKEvent(string eventKey,Dictionary<string,object> map){
		// Logs every event, but sends it only when the flag is false.
		Debug.Log ("产生事件" + eventKey);
		if (!GameConstants.IS_DAN_JI_LOGIC) {
			TalkingDataGA.OnEvent (eventKey, map);
		}

	}
	public static void TKEventOfValue(string eventKey,string value){
		Debug.Log ("产生事件" + eventKey+" 参数 "+value);
		if (!GameConstants.IS_DAN_JI_LOGIC) {
			Dictionary<string, object> map = new Dictionary<string, object> ();
			// A null value falls back to the event key. For example, ("TK_OPEN_VIDEO_SUCCESS_NEW",
			// "GET_POWER_TYPE") sends a one-entry map from that key to "GET_POWER_TYPE".
			if(value==null){
				value=eventKey;
			}
			map.Add (eventKey,value);
			TalkingDataGA.OnEvent (eventKey, map);
		}
	}
	//设置account
	private static void setAccount()
	{
		TDGAAccount account = TDGAAccount.SetAccount(getAccountId());

		account.SetGameServer(Application.version);
	}

	public static string getAccountId(){
		return TalkingDataGA.GetDeviceId ();

	}



	/// <summary>
	/// 充值的时候统计时候使用
	/// </summary>
	/// <param name="orderid">订单id.</param>
	/// <param name="key_id">用什么类型的方式获取虚拟币</param>
	/// <param name="value">产品价格(人民币).</param>
	/// <param name="COIN_TYPE">货币类型</param>
	public static void OnChargeRequest(string orderid,string key_id,int value=1,string COIN_TYPE="CNY",int virtualCurrencyAmount=1,string paymentType="")
	{
		Debug.LogError ("设置充值订单" + orderid);
		// With the defaults, each request records 1 CNY for 1 unit of virtual currency, and key_id
		// carries the look-ad type.
		TDGAVirtualCurrency.OnChargeRequest (orderid, key_id, value, COIN_TYPE, virtualCurrencyAmount, paymentType);//可选参数：渠道

	}

	public static void OnChargeSuccess(string orderid)
	{
		Debug.LogError ("设置充值成功"+orderid);

		TDGAVirtualCurrency.OnChargeSuccess (orderid);
	}
}
