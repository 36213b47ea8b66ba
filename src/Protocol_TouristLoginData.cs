/// <summary>
/// Guest login response; data carries the userId and token strings.
/// </summary>
public class Protocol_TouristLoginData : BaseProtocolContent
{
    public Protocol_TouristData data;
}
public class Protocol_TouristData
{
    public string userId;
    public string token;
}
