/// <summary>
/// Response whose data returns hongbao, rewardhongbao and adCount together in one payload.
/// </summary>
public class Protocol_GetNewRedBag : BaseProtocolContent
{
    public Protocol_GetNewRedBagData data;
}

public class Protocol_GetNewRedBagData
{
    public int hongbao;
    public int rewardhongbao;
    public int adCount;
}
