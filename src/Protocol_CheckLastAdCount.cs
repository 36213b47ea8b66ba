/// <summary>
/// Response type whose data holds the adCount value returned by the server.
/// </summary>
public class Protocol_CheckLastAdCount : BaseProtocolContent
{
    public Protocol_CheckLastAdCountData data;
}

public class Protocol_CheckLastAdCountData
{
    public int adCount;
}
