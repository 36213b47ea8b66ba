public class Protocol_GetUserInfo : BaseProtocolContent
{
    public Protocol_Data_UserInfo data;
    /*
    {
    "wxFlag": 0,   //是否进行微信绑定 -1 未绑定 1 已绑定
    "cardFlag": 2, //淘宝卡绑定状态 1 已绑定 2 未绑定 3 开卡失败
    "hongbaoCashOut": 0,  //已提现的红包数量
    "hongbao": 0,   //红包数量
    "adCount": 1, //观看视频广告的次数
    "zhuanpanCount": 1, //抽取转盘次数
    "withdraw": 0, //提现总额
    "randomNum": 5, //分享的随机参数
    "stepsNum" : 2以上 获得额外奖励
}
     
     */
}

/// <summary>
/// Flags are plain ints, not enums; compare them against the codes listed in the sample above.
/// </summary>
public class Protocol_Data_UserInfo
{
    public int wxFlag;
    public int cardFlag;
    public int hongbaoCashOut;
    public int hongbao;
    public int adCount;
    public int zhuanpanCount; //转盘次数
    public int withdraw;  //提现总额
    public int randomNum;//分享参数
    public int stepsNum;//2级玩家福利
}
