/// <summary>
/// Response type whose data holds the rewardhongbao count from the server.
/// </summary>
public class Protocol_CheckAddRedBagNum : BaseProtocolContent
{
    public Protocol_CheckAddRedBagNumData data;
}

public class Protocol_CheckAddRedBagNumData
{
    public int rewardhongbao;
}
