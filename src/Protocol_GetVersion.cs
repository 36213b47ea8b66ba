/// <summary>
///   获取版本号服务器的回应内容
/// </summary>
public class Protocol_GetVersion : BaseProtocolContent
{
    /// <summary>
    /// Kept as text with its leading "v", e.g. "v4.02".
    /// </summary>
    public string version;
    /*
{
"status": 200,
"version": "v4.02",
"updateSwitch": 0
}
     */
    /*         
{
"status": 200,
"version": "v4.01",
"updateSwitch": 1
}
     */

}
