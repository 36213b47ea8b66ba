using System.Text;

/// <summary>
/// Collects the pieces of a log line.
/// </summary>
public class StringBuffer
{
    private StringBuilder content = new StringBuilder();

    public void append(string str)
    {
        content.Append(str);
    }

    public string getMessage()
    {
        return content.ToString();
    }
}
