/*
 * Holds the player's session state in one shared instance that is created on first use: user id,
 * server token, money and withdrawal amounts, and the ad and flag values that other code sets and
 * reads through paired setters and getters. Setting the user id or the server token also writes it
 * to PlayerPrefs. IsLogined can then tell from those two stored strings alone whether a login
 * happened, even before the fields in memory are filled. All other fields live only in memory and
 * start from their defaults in each new process. InitVideoLogic builds an ad transaction id from
 * the current user id and passes both to AndroidGameManager, so SetUserId should run first.
 */
using System;
using UnityEngine;

public class UserDataManager {

	public const string LOCAL_TOKEN_TAG = "UserToekn";
	
	public const string LOCAL_USERID_TAG = "UserIdNeed";
    /// <summary>
    /// 游戏内红包升到第几级会弹出打开红包的领奖面板的常数
    /// </summary>
    public static int BOOM_TO_OPEN_RED_BAG = 5;

    /// <summary>
    /// Set on the first GetInstance call and reused by every later call for the rest of the
    /// process.
    /// </summary>
    private static UserDataManager Instance;
    /// <summary>
    /// 当前游戏面板的当前等级
    /// </summary>
    public static int boom_time;

    private string userId;
    private int userMoney = 0;
    private int withdraw = 0;
    private int openVideoPanelType = 0;
    public string versionStr = string.Empty;
    public int randomNum = 0;
    private int cardFlag;
    private string server_token = string.Empty;
    private int lastAdCount = 0;
    private int lastZhuanpanNum;
    public bool isLookedGetRedBag = false;
    
    
    private int wxFlag = 0;
    private int hongbaoCashOut = 0;
    private string adTransId;
    private int look_ad_from_type = 0;


    public static UserDataManager GetInstance ()
	{
		if (Instance == null) {
			Instance = new UserDataManager ();
		}
		return Instance;
	}

    public bool GetIsLookedGetRedBag()
    {
        return isLookedGetRedBag;
    }
    
    public void SetIsLookedGetRedBag(bool sta)
    {
        isLookedGetRedBag = sta;
    }
    
	public void SetRandomNum(int param)
	{
		randomNum = param;
	}
	
	public int GetAdsRandomNum()
	{
		return randomNum;
	}
	
	public void SetWithdraw(int num)
	{
		withdraw = num;
	}
	
	public int GetWithdraw()
	{
		return withdraw;
	}

	/// <summary>
	/// 游戏唯一识别号
	/// </summary>
	/// <returns>返回 游戏唯一标示</returns>
	public string GetUserId(){
		return userId;
	}

	/// <summary>
	/// 设置游戏唯一标识
	/// </summary>
	/// <param name="id">Identifier.</param>
	public void SetUserId(string id){
		userId = id;
		// Writing the id to PlayerPrefs here lets IsLogined find it after a restart.
		SetUserIdToLocal(userId);
	}

	/// <summary>
	///  获取游戏钱币
	/// </summary>
	/// <returns>The user money.</returns>
	public int GetUserMoney(){
		return userMoney;
	}

	/// <summary>
	///  设置钱币
	/// </summary>
	public void SetUserMoney(int money){
		userMoney = money;
	}

	/// <summary>
	/// 是否弹出视屏面板
	/// </summary>
	public int GetOpenVideoPanelType(){
		return openVideoPanelType;
	}

	public void SetCurOpenVideoPanelType(int type_num){
		openVideoPanelType = type_num;
	}

	public void SetServerToken(string param)
	{
		server_token = param;
		// Writing the token to PlayerPrefs here lets IsLogined find it after a restart.
		SetTokenToLocal(server_token);
	}
	
	public string GetServerToken()
	{
		return server_token;
	}
	
	public void SetCardFlag(int sta)
	{
		cardFlag = sta;
	}
	
	public bool GetCardFlag()
	{
		// Only exactly 1 reads as true; 0, 2 or a negative value all read as false.
		return cardFlag == 1;
	}

	public void SetLastAdCount(int adCount)
	{
		lastAdCount = adCount;
	}
	
	public int GetLastAdCount()
	{
		return lastAdCount;
	}
	
	public void SetLastZhuanpanNum(int zNum)
	{
		lastZhuanpanNum = zNum;
	}
	
	public int GetLastZhuanpanNum()
	{
		return lastZhuanpanNum;
	}

	public void SetTokenToLocal(string token){
		PlayerPrefs.SetString(LOCAL_TOKEN_TAG, token);
	}

	public string GetLocalToken(){
		// The empty-string default for a missing key is the value IsLogined treats as absent.
		return PlayerPrefs.GetString(LOCAL_TOKEN_TAG, string.Empty);
	}

	public void SetUserIdToLocal(string userId){
		PlayerPrefs.SetString(LOCAL_USERID_TAG, userId);
	}

	public string GetLocalUserId(){
		return PlayerPrefs.GetString(LOCAL_USERID_TAG, string.Empty);
	}

	/// <summary>
	/// 是本地存储的TOKEN判断是否已经登录过。业务逻辑由服务器来回参
	/// UserDataManager.GetInstance().GetLocalToken();
	/// UserDataManager.GetInstance().SetTokenToLocal();
	/// </summary>
	/// <returns><c>true</c> 已经登录过, <c>false</c> 没有登录过。</returns>
	public bool IsLogined(){
		// The token is shown only as "<set>" when present, while the user id is printed as stored.
		Debug.LogError("PlayerPrefs.GetString(LOCAL_TOKEN_TAG," + (PlayerPrefs.GetString(LOCAL_TOKEN_TAG, string.Empty) != string.Empty ? "<set>" : string.Empty));
		Debug.LogError("PlayerPrefs.GetString(LOCAL_USERID_TAG," + PlayerPrefs.GetString(LOCAL_USERID_TAG, string.Empty));
		// Both keys must be non-empty, so a stored token with an empty user id still returns
		// false. It reads PlayerPrefs rather than the fields, so it works before SetServerToken or
		// SetUserId run in this session.
		if (PlayerPrefs.GetString(LOCAL_TOKEN_TAG, string.Empty) != string.Empty 
			&& PlayerPrefs.GetString(LOCAL_USERID_TAG, string.Empty) != string.Empty)
			return true;
		return false;
	}
	
	/*
	 * 是否绑定微信标志
	 * */
	public void SetWXFlag(int wxF)
	{
		wxFlag = wxF;
	}
	
	public bool IsBangWxSta()
	{
		// Like GetCardFlag, only the value 1 counts as bound.
		return wxFlag == 1;
	}
	
	//设置红包提现的数量
	public void SetHongbaoCashOut(int num)
	{
		hongbaoCashOut = num;
	}
	
	//获取红包提现的数量
	public int GetHongbaoCashOut()
	{
		return hongbaoCashOut;
	}
	
	//设置观看广告的转化ID
	public void SetAdTransId(string param)
	{
		adTransId = param;
	}
	
	//获取观看广告的转化ID
	public string GetAdTransId()
	{
		return adTransId;
	}
	
	//0 红包池，1离线奖励，2签到奖励，3玩游戏弹窗，4设置弹窗
	public void SetLookAdFromType(int fromType)
	{
		look_ad_from_type = fromType;
	}
	 
	//获取来源0 红包池，1离线奖励，2签到奖励，3玩游戏弹窗，4设置弹窗
	public int GetLookAdFromType()
	{
		return look_ad_from_type;
	}
	
	//设置观看视频的信息,用于CPA统计
	public void InitVideoLogic()
	{
		// Seconds elapsed from 1970-01-01 to local now, rounded to a whole number. For user "u1"
		// and 1700000000.6 seconds, the id becomes "u1_1700000001". Two calls within the same
		// second give the same id.
		TimeSpan timeSpan = DateTime.Now - new DateTime(1970, 1,1, 0, 0, 0,0);
		string transId = GetUserId() + "_" + Convert.ToInt64(timeSpan.TotalSeconds).ToString();
		SetAdTransId(transId);
		AndroidGameManager.initAdLogic(GetUserId(), transId);
	}
	
	//微信登录失败的时的异步调用
	public void LoginWxFailed()
	{
	}
}
