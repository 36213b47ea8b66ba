using UnityEngine;

/// <summary>
/// UI entry points of the canvas.
/// </summary>
public class GUIEvents : MonoBehaviour
{
    public void ShowLoading(bool isShow)
    {
        LoadingPanel.ShowLoading(isShow);
    }
}
