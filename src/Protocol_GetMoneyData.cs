/// <summary>
/// data holds hongbaoCashOut, the count already cashed out, and hongbao, the current count, per the
/// sample.
/// </summary>
public class Protocol_GetMoneyData : BaseProtocolContent
{
    /*
      {
    "hongbaoCashOut": 38,  // 已经成功提现的红包数量
    "hongbao": 5 // 红包数量
    }
    */
    public Protocol_Data_Money data;
}

public class Protocol_Data_Money
{
    public int hongbaoCashOut;
    public int hongbao;
}
