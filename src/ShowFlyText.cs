/*
 * Spawns a floating text item from the showTextItem prefab under the scene object named ShowText.
 * The isTest inspector flag spawns one sample message.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFlyText : MonoBehaviour
{
    public bool isTest;
    private void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (isTest)
        {
            ShowFlyTextLogic("你個小呆比===========");
            isTest = false;
        }
    }


    public static void ShowFlyTextLogic(string str)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefabs/showTextItem");
        GameObject item = Instantiate(prefab, GameObject.Find("ShowText").transform);
        // The prefab must carry a ShowTextItem component, which sets the text.
        item.GetComponent<ShowTextItem>().SetText(str);
    }
}
