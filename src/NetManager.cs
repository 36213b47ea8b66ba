using System.Collections.Generic;
using GameBase.MonoSingle;

/// <summary>
/// Holds the server's address and the requests that Https.send queued; each frame hands them on
/// to Https.sendLogic.
/// </summary>
public class NetManager : SingletonMono<NetManager>
{
    /// <summary>
    /// The server's address, such as "http://127.0.0.1:8080": a setting, given by the host.
    /// </summary>
    public static string http_front = string.Empty;

    public List<CreateHttpParam> needSend = new List<CreateHttpParam>();

    public static string getPathStart()
    {
        return http_front + "/api";
    }

    void Update()
    {
        CreateHttpParam[] sending = needSend.ToArray();
        needSend.Clear();
        foreach (CreateHttpParam param in sending)
        {
            Https.Instance.sendLogic(param);
        }
    }
}
