/// <summary>
/// WeChat binding response, reusing the login payload of user id, token and profile.
/// </summary>
public class Protocol_WXBinding : BaseProtocolContent
{
    public Protocol_Data_Login data;
}
