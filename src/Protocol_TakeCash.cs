public class Protocol_TakeCash : BaseProtocolContent
{
    /*
     * {           //提现成功时返回200，并返回以下信息（仅提现成功需要）
    "orderId":"fghfghfghfg",  //提现
    "state":10                //状态：1待领取，2领取中，3领取成功，4领取失败
}
     */
    public Protocol_Data_TakeCash data;
}

/// <summary>
/// Filled only on a successful cash-out, per the sample above.
/// </summary>
public class Protocol_Data_TakeCash
{
    public string orderId;  //提现
    public int state;//状态：1待领取，2领取中，3领取成功，4领取失败
}
