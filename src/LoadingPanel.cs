/*
 * Animates two loading images by swapping sprites loaded from Resources on two separate timers. A
 * static helper shows or hides the loadingPanel object under whichever canvas the active scene
 * uses.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadingPanel : MonoBehaviour {

    public Image img;
    public float num;


    public Image img1;
    public float num1;

    float timeNum = 0.4f;
    int needNum = 1;

    float timeNum1 = 0.07f;
    int needNum1 = 1;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        num += Time.deltaTime;
        if (num >= timeNum)
        {
            // The wrap happens before the load, so this image only shows frames 1 to 5. After
            // frame 5, needNum becomes 6 and returns to 1, one frame every 0.4 seconds.
            if (needNum >= 6)
            {
                needNum = 1;
            }
            img.sprite = Resources.Load("loading/" + needNum, typeof(Sprite)) as Sprite;
            needNum++;
            num = 0;
        }

        num1 += Time.deltaTime;
        if (num1 >= timeNum1)
        {
            // Same wrap rule, so this image cycles frames 1 to 14, one every 0.07 seconds.
            if (needNum1 >= 15)
            {
                needNum1 = 1;
            }
            img1.sprite = Resources.Load("loading/loading_" + needNum1, typeof(Sprite)) as Sprite;
            needNum1++;
            num1 = 0;
        }

    }

    public static void ShowLoading(bool isshow=true)
    {
        // Scene main keeps the panel under Canvas and every other scene uses CanvasGlobal. If the
        // canvas is not found, nothing is toggled.
        if (SceneManager.GetActiveScene().name == "main")
        {
            GameObject canvas = GameObject.Find("Canvas");
            if (canvas != null)
            {
                canvas.transform.Find("loadingPanel").gameObject.SetActive(isshow);
            }
        }
        else
        {
            GameObject canvasGlobal = GameObject.Find("CanvasGlobal");
            if (canvasGlobal != null)
            {
                canvasGlobal.transform.Find("loadingPanel").gameObject.SetActive(isshow);
            }
        }
    }
}
