using DG.Tweening;
using UnityEngine;

/// <summary>
/// Panel script; it only opens the privacy sub-panel on request.
/// </summary>
public class SettingPanelLogic : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void OpenPrivaryPanel()
    {
        // Find without a slash searches direct children only, so "YinsiPanel" must stay a direct
        // child under that exact name.
        transform.Find("YinsiPanel").gameObject.SetActive(true);
    }
}
