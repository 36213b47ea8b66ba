/// <summary>
/// The part every reply shares: status 200 means the request was done.
/// </summary>
public class BaseProtocolContent
{
    public int status;
}
