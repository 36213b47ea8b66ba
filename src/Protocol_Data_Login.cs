/// <summary>
/// Login payload carrying userId, token and the nested wxUserInfo profile.
/// </summary>
public class Protocol_Data_Login
{
    public string userId;
    public string token;
    public Protocol_Data_WXInfo wxUserInfo;
}
