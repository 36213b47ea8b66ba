using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class WithdrawTipManager : MonoBehaviour
{
    public Text numText;
    // Start is called before the first frame update
    void Start()
    {
        // Offline mode hides this panel and both bottom tips.
        if (GameConstants.IS_DAN_JI_LOGIC)
        {
            gameObject.SetActive(false);
            GameObject.Find("BottomPanel").transform.Find("Panel/RightTip").gameObject.SetActive(false);
            GameObject.Find("BottomPanel").transform.Find("Panel/LeftTip").gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The balance is held in hundredths, so 1234 shows as 12.34. It is refreshed every frame.
        numText.text = (UserDataManager.GetInstance().GetUserMoney()/100f).ToString();
    }
}
