/*
 * Describes one HTTP GET call. The caller sets key and adds query pairs with append, which builds
 * a string like "a=1&b=2". getFullPath then picks the URL in a fixed order: the testAD path first,
 * then NetManager.http_front plus force_http_path when that is non-empty, and otherwise
 * NetManager's start path with the query.
 */
using System.Text;

public class CreateHttpParam
{
    public long only_protocol_long_key;  //唯一key
    public string key = "-1";  //协议名称
    public StringBuilder paramContent = new StringBuilder(); //参数
    public string receiveContent = string.Empty; //接受的内容
    public bool isSuccess = false;
    public bool testAD = false;

    public string force_http_path = string.Empty;
    public void append(string key, string value)
    {
        // A '&' goes before every pair after the first, so append("a","1") then append("b",2)
        // gives "a=1&b=2".
        if (paramContent.Length > 0)
        {
            paramContent.Append("&");
        }
        paramContent.Append(key + "=" + value);
    }

    public void append(string key, long value)
    {
        if (paramContent.Length > 0)
        {
            paramContent.Append("&");
        }
        paramContent.Append(key + "=" + value);
    }

    public string getFullPath()
    {
        if (testAD)
        {
            return getTestADPath();
        }
        // A non-empty force_http_path skips paramContent entirely, so appended pairs are not sent.
        if (force_http_path.Length > 0)
        {
            return NetManager.http_front + force_http_path;
        }
        return getDefaultPath();
    }

    public string getTestADPath()
    {
        return string.Empty;
    }
    public string getDefaultPath()
    {
        string path;
        // The '?' is added only when there are parameters, so an empty builder gives the bare
        // start path.
        if (paramContent.Length > 0)
        {
            path = NetManager.getPathStart() + "?" + paramContent.ToString();
        }
        else
        {
            path = NetManager.getPathStart();
        }
        return path;
    }
    public string getProtocolID()
    {
        return key;
    }

    public int getKeyOfInt()
    {
        // int.Parse throws FormatException when key is not an integer; the default "-1" parses to
        // -1.
        return int.Parse(key);
    }
}
