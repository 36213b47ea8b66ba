// The start's scenes: what Unity's scene files would hold (objects, names, components, inspector
// fields and button wiring), built when SceneManager.LoadScene asks for them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string scene)
    {
        if (scene == "main") BuildMain();
        if (scene == "game") BuildGame();
    }

    static void BuildMain()
    {
        Make("AndroidGameManager").AddComponent<AndroidGameManager>();
        Make("Canvas").AddComponent<GUIEvents>();
        LoadingOverlay("Canvas");
        GameObject notice = Make("Canvas/YinsiPanel", false);
        Press("Canvas/YinsiPanel/AgreeBtn", () => notice.SetActive(false));
        LoginLogicPanel login = Add<LoginLogicPanel>("Canvas/LoginPanel");
        Press("Canvas/LoginPanel/PhoneLoginBtn", login.PhoneLoginLogic);
        Press("Canvas/LoginPanel/WXLoginBtn", login.WXLoginLogic);
    }

    static void BuildGame()
    {
        Add<LevelManager>("LevelManager").gameObject.AddComponent<InitScript>();
        Make("CanvasGlobal");
        LoadingOverlay("CanvasGlobal");
        Add<ShowFlyText>("CanvasGlobal/ShowText");
        GameObject textItem = new GameObject("showTextItem");
        textItem.AddComponent<ShowTextItem>().showText = textItem.AddComponent<Text>();
        Resources.Add("Prefabs/showTextItem", textItem);
    }

    static void LoadingOverlay(string canvas)
    {
        LoadingPanel loading = Add<LoadingPanel>(canvas + "/loadingPanel", false);
        loading.img = Add<Image>(canvas + "/loadingPanel/img");
        loading.img1 = Add<Image>(canvas + "/loadingPanel/img1");
    }

    /// <summary>Makes the object at path, and what is missing above it.</summary>
    static GameObject Make(string path, bool active = true)
    {
        Transform parent = null;
        foreach (string name in path.Split('/'))
        {
            Transform found = parent == null ? GameObject.Find(name)?.transform : parent.Find(name);
            if (found == null)
            {
                found = new GameObject(name).transform;
                if (parent != null) found.SetParent(parent);
            }
            parent = found;
        }
        parent.gameObject.SetActive(active);
        return parent.gameObject;
    }

    static T Add<T>(string path, bool active = true) where T : Component
    {
        return Make(path, active).AddComponent<T>();
    }

    static Text Label(string path, bool active = true)
    {
        return Add<Text>(path, active);
    }

    /// <summary>A button; onClick is what the scene wires to it, if anything.</summary>
    static GameObject Press(string path, UnityAction onClick = null, bool active = true)
    {
        Button button = Add<Button>(path, active);
        if (onClick != null) button.onClick.AddListener(onClick);
        return button.gameObject;
    }
}
