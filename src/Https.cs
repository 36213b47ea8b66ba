/*
 * Runs HTTP GET requests as coroutines for CreateHttpParam objects. Each request is logged, and
 * the response body and success flag are written back onto the param. Only successful params are
 * passed to HttpHandle.addHandle. send() does not request directly: it stamps a rising key, queues
 * the param in NetManager.needSend and shows the loading panel, while sendLogic starts the request
 * at once. The object also downloads a head image into GameTempData.headTexture.
 */
using GameBase.MonoSingle;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
/// <summary>
/// http/https支持。
/// </summary>
public class Https : SingletonMono<Https>
{
    /// <summary>
    /// Setting this true fires one test request with key "10" on the next Update, then clears it.
    /// </summary>
    public bool run = false;
    public HttpHandle handle = new HttpHandle();
    /// <summary>
    /// getLongKey increments before returning, so the first key handed out is 100001.
    /// </summary>
    public long longkey = 100000;
    public string path = "https://www.baidu.com";
    //设置true会输出发送协议
    public static bool LOG_PROTOCOL_SEND = true;
    //设置true会输出接受协议
    public static bool LOG_PROTOCOL_RECEIVE = true;

    void Start()
    {
        // Keeps the object across scene loads, so coroutines started on it are not stopped by a
        // scene change.
        DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        if (run)
        {
            run = false;
            logic();
        }
    }

    public void logic()
    {
        CreateHttpParam param = new CreateHttpParam();
        param.key = "10";
        StartCoroutine(Get(param));
    }

    public void sendLogic(CreateHttpParam param)
    {
        StartCoroutine(Get(param));
    }

    ///<summary>
    /// 用于外部列表传来发送协议。
    ///</summary>
    public void send(CreateHttpParam param)
    {
        param.only_protocol_long_key = getLongKey();
        NetManager.Instance.needSend.Add(param);
        LoadingPanel.ShowLoading(true);
    }

    IEnumerator Get(CreateHttpParam param)
    {
        StringBuffer sbSend = new StringBuffer();
        sbSend.append("发送协议" + param.getFullPath());
        // The nested if needs both the static flag and isShowSendLog. int.Parse throws for a
        // non-numeric key, which ends the coroutine before any request is made.
        if (LOG_PROTOCOL_SEND)
        if (isShowSendLog(int.Parse(param.key)))
        {
            Debug.LogError(sbSend.getMessage());
        }

        UnityWebRequest webRequest = UnityWebRequest.Get(param.getFullPath());
        // Suspends until the request finishes; the rest of the coroutine runs on a later frame.
        yield return webRequest.SendWebRequest();

        StringBuffer sbRec = new StringBuffer();
        // On failure isSuccess stays false and handle is never called, but the error body is still
        // stored in receiveContent.
        if (webRequest.isHttpError || webRequest.isNetworkError)
        {
            Debug.LogError(webRequest.isHttpError);
            Debug.LogError(webRequest.isNetworkError);
            Debug.LogError(webRequest.error);
            Debug.LogError(webRequest.downloadHandler.text);
      
            sbRec.append("接收失败");  //接收到数据是错误的
            sbRec.append("发送协议内容为 " + param.getFullPath());
            param.receiveContent = webRequest.downloadHandler.text;
            if (LOG_PROTOCOL_RECEIVE)
            {
                Debug.LogError(sbRec.getMessage());
            }
        }
        else
        {
            param.isSuccess = true;
            param.receiveContent = webRequest.downloadHandler.text;
       
            sbRec.append("接收成功" + param.key + "内容" + param.receiveContent);  //正确接收到数据
            sbRec.append("发送协议内容为 " + param.getFullPath());
            if (LOG_PROTOCOL_RECEIVE)
                if (isShowSendLog(int.Parse(param.key)))
                    {
                      Debug.Log(sbRec.getMessage());
                    }
            // Only successful responses reach the handler, after receiveContent is filled.
            if (handle != null)
            {
                handle.addHandle(param);
            }
        }
        // Runs after both branches, releasing the request's native resources.
        webRequest.Dispose();
    }

    public void GetHeadTexture(string path)
    {
        StartCoroutine(DownloadPng(path));
    }

    public IEnumerator DownloadPng(string path)
    {
        WWW www = new WWW(path);
        yield return www;
        if (www.isDone)
        {
            // Overwrites whatever head texture was cached before.
            GameTempData.Instance.headTexture = www.texture;
        }
        www.Dispose();
    }

    private void SaveTexture()
    {
        var path = Application.persistentDataPath + "/head.png";
        // FileMode.Open throws FileNotFoundException if head.png does not exist in the persistent
        // data folder.
        System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open);
        byte[] b = new byte[fileStream.Length];
        fileStream.Read(b, 0, b.Length);
        fileStream.Close();
    }

    /// <summary>
    /// 从持久化目录读出为Texture2D
    /// </summary>
    private void LoadTexture()
    {
        Texture2D texture2D;
        var path = Application.persistentDataPath + "/head.png";
        System.IO.FileStream fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open);
        byte[] b = new byte[fileStream.Length];
        fileStream.Read(b, 0, b.Length);

        fileStream.Close();

        // A 1x1 placeholder size; LoadImage resizes the texture to the decoded image's dimensions.
        texture2D = new Texture2D(1, 1, TextureFormat.RGBA32, false);
        texture2D.LoadImage(b);
        texture2D.Apply();
    }

    public long getLongKey()
    {
        longkey++;
        return longkey;
    }
    /// <summary>
    /// Returns true for any key, so only the two static flags decide logging.
    /// </summary>
    public static bool isShowSendLog(int key )
    {
        return true;
    }
}
