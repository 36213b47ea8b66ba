/*
 * Bridges Unity and the Android activity class. OnEnable creates the AndroidJavaObject that every
 * static method calls into, and registers this object's name and VideoComplete as the callback for
 * finished videos. A rewarded view runs through SetLookAdFromType, then showVideo (which stores
 * the transaction id in ad_only_id and opens a charge), then the Java side calling VideoComplete,
 * then RewardLogic, which closes that charge and grants the reward for the stored type. Other
 * instance methods receive Java messages for login and phone verification.
 */
using UnityEngine;
using DG.Tweening;

public class AndroidGameManager : MonoBehaviour {
	/// <summary>
	/// Null until OnEnable runs, so a static call before then throws NullReferenceException.
	/// </summary>
	private static AndroidJavaObject m_AndroidObject;
	/// <summary>
	/// Written by showVideo and read by RewardLogic, pairing each charge request with its success.
	/// </summary>
	public static string ad_only_id = string.Empty;
	public static string videoToken=string.Empty;
	public static string appKeyOfHotCloud="YOUR_HOTCLOUD_APP_KEY";

	void OnEnable () {
		m_AndroidObject = new AndroidJavaObject ("com.syrodor.match.UnityPlayerActivity");
		m_AndroidObject.CallStatic("VideoCompleteInit", new object []
			{
				"AndroidGameManager",    // this MonoBehaviour - always call it this
				"VideoComplete"         // this method will be called when the message ends.
			});
		appKeyOfHotCloud="YOUR_HOTCLOUD_APP_KEY";
		// Keeps the callback receiver alive across scene loads so Java messages can still reach it
		// by name.
		DontDestroyOnLoad (gameObject);
		// Must follow the AndroidJavaObject creation, because InitTk reads the channel through
		// GetChannel.
		GSJTK.InitTk ();

		Tracking.Instance.init(appKeyOfHotCloud, GSJTK.getChannelID());
		Tracking.Instance.setPrintLog(true);

	}

	public  void VideoComplete()//视频播放结束
	{
		Tracking.Instance.setEvent("event_1");
		RewardLogic();
	}

	/// <summary>
	/// Grants the reward for whichever source was stored by SetLookAdFromType before the video
	/// started. The cases are the GameConstants look-ad types. The charge success closes
	/// the charge that showVideo opened under the same ad_only_id.
	/// </summary>
	public static void RewardLogic(){
		GSJTK.OnChargeSuccess(ad_only_id);
		GSJTK.TKEvent("TK_VIDEO_SHOW_SUCCESS");
		// For example, type 2 (GET_POWER_TYPE) adds one life. An unmatched type falls to default
		// and grants nothing, after the charge success and event above have already been sent.
		switch (UserDataManager.GetInstance().GetLookAdFromType()) {
		case GameConstants.GET_POWER_TYPE:
			//增加体力
			InitScript.Instance.AddLife (1);
			GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_SUCCESS_NEW", "GET_POWER_TYPE");
			break;
		case GameConstants.GET_RED_BAG_TYPE:
			GSJTK.TKEvent ("TK_FIVE_STEP_TO_LOOK_VIDEO");
			GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_SUCCESS_NEW", "GET_RED_BAG_TYPE");
			SendProtocolLogic.SendProtocol_GetRedBagLogic ();
			break;
		case GameConstants.LOTTERY_PANEL_TYPE:
			//开始转盘

			SendProtocolLogic.SendProtocol_Roll_Table_Logic();
			GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_SUCCESS_NEW", "LOTTERY_PANEL_TYPE");
			break;
		case GameConstants.CHOOSE_PROP_TO_START:
			GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_SUCCESS_NEW", "CHOOSE_PROP_TO_START");
			GSJTK.TKEventOfValue ("TK_LOOK_VIDEO_TO_GET_PROP_MAP",GameConstants.boostTypeStr);
			// Counts earned boosts under the key held in boostTypeStr, defaulting to 0, so a first
			// reward stores 1.
			PlayerPrefs.SetInt (string.Empty + GameConstants.boostTypeStr, PlayerPrefs.GetInt (string.Empty + GameConstants.boostTypeStr, 0) + 1);
			PlayerPrefs.Save ();
			break;
		case GameConstants.GO_ON_PLAY_TYPE:
			// Transform.Find also returns inactive children, so PreFailed is found under
			// CanvasGlobal by name before it is hidden.
			GameObject.Find ("CanvasGlobal").transform.Find ("PreFailed").GetComponent<AnimationManager> ().GoOnFailed ();
			GameObject.Find ("CanvasGlobal").transform.Find ("PreFailed").gameObject.SetActive (false);
			break;
		case GameConstants.GET_PROP_ON_FAIL:

			GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_SUCCESS_NEW", "GET_PROP_ON_FAIL");
			PlayerPrefs.SetInt (string.Empty + GameConstants.boostTypeStr, PlayerPrefs.GetInt (string.Empty + GameConstants.boostTypeStr, 0) + 1);
			PlayerPrefs.Save ();
			break;
		case GameConstants.CLOSE_RED_BAG_PANEL_TYPE:
			GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_SUCCESS_NEW", "CLOSE_RED_BAG_PANEL_CLICK");
			SendProtocolLogic.SendProtocol_GetRedBagLogic ();
			break;
		default:
			break;
		}




	}







	public static void SendUserId(string userId)
	{
	}

	public void LoadVideoComplete ()//加载视频结束
	{
		Debug.LogError("LoadVideoComplete====");
	}

	public static void initAdLogic(string userId,string transId){
		m_AndroidObject.CallStatic("InitVideoLoigc",userId,transId);
	}

	public static bool canShowVideo(){
		// Logs the click event on every check, before knowing whether a video is ready.
		GSJTK.TKEvent ("TK_VIDEO_CLICK_NUM");
		return m_AndroidObject.CallStatic<bool> ("IsVideoCanshow");
	}
	public static bool  showVideo()
	{
		// Each call overwrites ad_only_id, so RewardLogic reports success for the most recent
		// request.
		ad_only_id=UserDataManager.GetInstance().GetAdTransId();
		GSJTK.OnChargeRequest(ad_only_id,UserDataManager.GetInstance().GetLookAdFromType().ToString());
		return m_AndroidObject.CallStatic<bool> ("OpenVideoOfCSJ");
	}
	//OpenBannerAD
	public static bool  showBanner()//打开banner
	{
		return m_AndroidObject.CallStatic<bool> ("OpenBannerAdOfCSJ");
	}
	public static void closeBanner()//关闭Banner
	{
		m_AndroidObject.CallStatic("CloseBannerAdOfCSJ");
	}
	public static bool  showInfoAd(int num)//打开信息流
	{

		int h=Screen.height;
		int w=Screen.width;
		// Passes num with the screen height and width in pixels; AddPowerPanel passes 600.
		return m_AndroidObject.CallStatic<bool> ("OpenInfoAdOfCSJ", num,h,w);
	}
	public static void closeInfoAd()//关闭信息流
	{
		m_AndroidObject.CallStatic("CloseInfoAdOfCSJ");
	}
	public static void OpenWeiXin()
	{
		m_AndroidObject.CallStatic ("sendAuthRequest");
	}
	public void GetWxCode (string param)
	{
		Debug.LogError("param======微信参数");
		// Receives the code string sent from the Java side and stores it in GameServerData.
		Singleton<GameServerData>.Instance.SetWXCode(param);
	}
	public void LoginWeiXinFaild()
	{
	}

	public void TestGetCode ()
	{
		Debug.LogError("TestGetCode======");
	}

	public static void PreVerify()
	{
		m_AndroidObject.CallStatic("preVerify");
	}
	public static void LoginSecVerify()
	{
		m_AndroidObject.CallStatic("LoginSecVerify");
	}

	public void SetMessageSDKParam (string param)
	{
		Debug.LogError("SetMessageSDKParam===optoken");

		// Expects three comma-separated fields in the order optoken, token, operator, for example
		// "a,b,c".
		string[] s = param.Split (',');
		string optoken = s [0];
		string token = s [1];
		string operatorvalue = s [2];
		Singleton<GameTempData> .Instance.opToken = optoken;
		Singleton<GameTempData> .Instance.token = token;
		Singleton<GameTempData> .Instance.operatorvalue = operatorvalue;

		// Shows the loading view before sending the phone registration request.
		GameObject.Find ("Canvas").GetComponent<GUIEvents> ().ShowLoading (true);
		SendProtocolLogic.SendProtocol_PhoneRegister ();
	}
	public void MessageFailed()
	{
		Debug.LogError("MessageFailed===");
	}



	public void CloseVideoLogic(){
		UserDataManager.GetInstance ().InitVideoLogic ();
	}


	public static string GetChannel(){
		
		return m_AndroidObject.CallStatic<string>("GetChannelId");//获取渠道信息
	}

}
