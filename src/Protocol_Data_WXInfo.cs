/// <summary>
/// Profile strings nickname and headimgurl, nested in Protocol_Data_Login.wxUserInfo.
/// </summary>
public class Protocol_Data_WXInfo
{
    public string nickname;
    public string headimgurl;
}
