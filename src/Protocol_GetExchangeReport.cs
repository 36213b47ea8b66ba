/*
 * Response types for an order list: data wraps orderList, and each entry holds orderId, state,
 * date, type and gettime, following the sample.
 */
using System.Collections.Generic;

public class Protocol_GetExchangeReport : BaseProtocolContent
{
    public Protocol_GetExchangeReportList data;
}


public class Protocol_GetExchangeReportList
{
    public List<Protocol_GetExchangeReportData> orderList;
}

public class Protocol_GetExchangeReportData
{
    /*
    "orderId": "201508231014579021264",
    "state": 1,
    "date": "2015-08-23 10:14",
    "type": 2,
    "gettime": 590
     */
    public string orderId;
    /// <summary>
    /// state and type are kept as raw ints; no meanings are defined here.
    /// </summary>
    public int state;
    public string date;
    public int type;
    public string gettime;

}
