public class Protocol_RollTable : BaseProtocolContent
{
    public Protocol_RollTableData data;
    /*
    {
        "index": 1, //位置索引
        "propId": 2, //道具ID
        "rewardNum": 1, //奖励数量
        "lastNum": 2,  //剩余数量
        "zhuanpanCount": 0, //转盘次数
        "adCount": 1,  //广告次数
    }
    
     */
}

/// <summary>
/// index picks the wheel slot; lastNum, zhuanpanCount and adCount report the counters after the
/// spin.
/// </summary>
public class Protocol_RollTableData
{
    public int index;//位置索引
    public int propId;//道具ID
    public int rewardNum;//奖励数量
    public int lastNum;//剩余数量
    public int zhuanpanCount;//转盘次数
    public int adCount;//广告次数
}
