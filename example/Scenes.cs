// The start's scenes: what Unity's scene files would hold (objects, names, components, inspector
// fields and button wiring), built when SceneManager.LoadScene asks for them.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static void Build(string scene)
    {
        // Any other scene name builds nothing.
        if (scene == "main") BuildMain();
        if (scene == "game") BuildGame();
    }

    static void BuildMain()
    {
        Make("AndroidGameManager").AddComponent<AndroidGameManager>();
        Make("Canvas").AddComponent<GUIEvents>();
        LoadingOverlay("Canvas");
        // The notice starts hidden; the AgreeBtn beneath it hides it again through the captured
        // notice object.
        GameObject notice = Make("Canvas/YinsiPanel", false);
        Press("Canvas/YinsiPanel/AgreeBtn", () => notice.SetActive(false));
        // The panel component is added before its buttons so their listeners can bind to this
        // instance's methods.
        LoginLogicPanel login = Add<LoginLogicPanel>("Canvas/LoginPanel");
        Press("Canvas/LoginPanel/PhoneLoginBtn", login.PhoneLoginLogic);
        Press("Canvas/LoginPanel/WXLoginBtn", login.WXLoginLogic);
    }

    static void BuildGame()
    {
        // InitScript rides on the LevelManager object rather than one of its own.
        Add<LevelManager>("LevelManager").gameObject.AddComponent<InitScript>();
        Make("CanvasGlobal");
        LoadingOverlay("CanvasGlobal");
        Add<ShowFlyText>("CanvasGlobal/ShowText");
        // The text item is built as a root object outside CanvasGlobal. Its ShowTextItem.showText
        // points at the Text on the same object, and it is registered with Resources under
        // Prefabs/showTextItem.
        GameObject textItem = new GameObject("showTextItem");
        textItem.AddComponent<ShowTextItem>().showText = textItem.AddComponent<Text>();
        Resources.Add("Prefabs/showTextItem", textItem);

        MenuPlayManager menu = Add<MenuPlayManager>("CanvasGlobal/MenuPlay");
        AnimationManager menuAnimation = menu.gameObject.AddComponent<AnimationManager>();
        // Make creates MenuPlay/Image on the way; these five children get no components.
        foreach (string part in new[] { "TipText", "Title_text", "Boost1", "Boost2", "Boost3" }) Make("CanvasGlobal/MenuPlay/Image/" + part);
        // StartButton plays the menu's AnimationManager; ChooseButton gets no listener.
        Press("CanvasGlobal/MenuPlay/Image/StartButton", menuAnimation.Play);
        Press("CanvasGlobal/MenuPlay/Image/ChooseButton");
        // The listener drops the new value and only calls OnToggleChanged.
        Add<Toggle>("CanvasGlobal/MenuPlay/Image/Toggle").onValueChanged.AddListener(isOn => menu.OnToggleChanged());
        Press("CanvasGlobal/MenuPlay/Image/Play", menu.InitMenuPlay);
        Add<AnimationManager>("CanvasGlobal/PreFailed", false);

        string p = "CanvasGlobal/AddPowerPanel/";
        // Panels are made inactive, but later Make calls set the active flag only on the last
        // object of a path. So a child such as FreeAddPowerBtn is active yet stays hidden until
        // its panel opens.
        AddPowerPanel power = Add<AddPowerPanel>("CanvasGlobal/AddPowerPanel", false);
        power.freeAddPowerBtn = Press(p + "FreeAddPowerBtn");
        power.closeBtn = Press(p + "CloseBtn");
        power.curAddNum = Label(p + "CurAddNum");

        p = "CanvasGlobal/GetRedBagPanel/";
        GetRedBagPanel redBag = Add<GetRedBagPanel>("CanvasGlobal/GetRedBagPanel", false);
        // These three fields hold GameObjects, so the Text's gameObject is stored.
        redBag.LastMoney = Label(p + "LastMoney").gameObject;
        redBag.manMoneyLb = Label(p + "ManMoneyLb").gameObject;
        redBag.canGetMoneyNum = Label(p + "CanGetMoneyNum").gameObject;
        redBag.closeBtn = Press(p + "CloseBtn");
        redBag.openVideoBtn = Press(p + "OpenVideoBtn", redBag.OpenVideo);
        // CloseAllBtn starts hidden even when its panel is shown.
        redBag.closeAllBtn = Press(p + "CloseAllBtn", redBag.CloseThisPanel, false);

        p = "CanvasGlobal/RollTablePanel/";
        RollTablePanel roll = Add<RollTablePanel>("CanvasGlobal/RollTablePanel", false);
        roll.rollBack = Add<Image>(p + "RollBack").gameObject;
        roll.closeBtn = Press(p + "CloseBtn", roll.ClosePanelLogic);
        roll.lotteryBtn = Press(p + "LotteryBtn", roll.OpenVideo);
        roll.lastZhuanPanCountTx = Label(p + "LastZhuanPanCount");
        roll.getPanel = Make(p + "GetPanel", false);
        // Six hidden children named 1 to 6 under GetPanel; i stops before 7.
        for (int i = 1; i < 7; i++) Make(p + "GetPanel/" + i, false);
        roll.closeBtnOfGetPanel = Press(p + "GetPanel/CloseBtn", roll.CloseGetPanel);

        p = "CanvasGlobal/GiveMoneyPanel/";
        GiveMoneyPanel money = Add<GiveMoneyPanel>("CanvasGlobal/GiveMoneyPanel", false);
        // This label, and the ExchangePanel Content, item and desc objects below, are placed but
        // stored on no field.
        Label(p + "Text");
        money.canGetMoneyTx = Label(p + "CanGetMoneyTx");
        money.closeBtn = Press(p + "CloseBtn");
        money.openPanelBtn = Press(p + "OpenPanelBtn");
        money.exchangeBtn = Press(p + "ExchangeBtn");
        money.withDrawPanel = Make(p + "WithDrawPanel", false);
        money.closeOfwithDrawPanel = Press(p + "WithDrawPanel/CloseBtn");
        money.lastMoneyTx = Label(p + "WithDrawPanel/LastMoneyTx");
        money.gotMoneyTx = Label(p + "WithDrawPanel/GotMoneyTx");
        money.wxDesc = Label(p + "WithDrawPanel/WxDesc");
        money.bangdingBtn = Press(p + "WithDrawPanel/BangdingBtn");
        money.withDrawNum = Label(p + "WithDrawPanel/WithDrawNum");
        money.userIdTx = Label(p + "WithDrawPanel/UserIdTx");
        money.withdrawNowBtn = Press(p + "WithDrawPanel/WithdrawNowBtn");
        money.exchangePanel = Make(p + "ExchangePanel", false);
        money.closeBtnOfExchangePanel = Press(p + "ExchangePanel/CloseBtn");
        Make(p + "ExchangePanel/Scroll View/Viewport/Content");
        Label(p + "ExchangePanel/item", false);
        Label(p + "ExchangePanel/item/desc");
        money.txPanel = Make(p + "TxPanel", false);
        money.txDesc = Label(p + "TxPanel/TxDesc");
        money.closeTxPanelBtn = Press(p + "TxPanel/CloseBtn", money.CloseTxPanel);

        SettingPanelLogic setting = Add<SettingPanelLogic>("CanvasGlobal/SettingPanel", false);
        Make("CanvasGlobal/SettingPanel/YinsiPanel", false);
        Press("CanvasGlobal/SettingPanel/PrivacyBtn", setting.OpenPrivaryPanel);
        Press("CanvasGlobal/SettingPanel/CloseBtn", () => setting.gameObject.SetActive(false));

        Add<WithdrawTipManager>("CanvasGlobal/WithdrawTip").numText = Label("CanvasGlobal/WithdrawTip/Num");
        // Built last, as their listeners bind to the panel instances above. AddPower, RedBag and
        // RollTable open through panel methods; GiveMoney and Setting only activate their panel.
        p = "CanvasGlobal/BottomPanel/Panel/";
        Make(p + "LeftTip");
        Make(p + "RightTip");
        Press(p + "AddPowerBtn", power.OpenPanelLogic);
        Press(p + "RedBagBtn", redBag.OpenPanel);
        Press(p + "RollTableBtn", roll.OpenPanelLogic);
        Press(p + "GiveMoneyBtn", () => money.gameObject.SetActive(true));
        Press(p + "SettingBtn", () => setting.gameObject.SetActive(true));
    }

    static void LoadingOverlay(string canvas)
    {
        // Each canvas gets its own hidden loadingPanel with two images, img and img1.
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
            // The first name is found with GameObject.Find among active scene objects, and later
            // ones with Transform.Find among children, inactive ones included. So
            // CanvasGlobal/AddPowerPanel/CloseBtn reuses the hidden AddPowerPanel instead of
            // making another.
            Transform found = parent == null ? GameObject.Find(name)?.transform : parent.Find(name);
            if (found == null)
            {
                // A missing object is created active and parented to the previous one; the first
                // name becomes a root.
                found = new GameObject(name).transform;
                if (parent != null) found.SetParent(parent);
            }
            parent = found;
        }
        // Only the final object's active flag is set; objects above it keep theirs.
        parent.gameObject.SetActive(active);
        return parent.gameObject;
    }

    static T Add<T>(string path, bool active = true) where T : Component
    {
        // Each call adds a further component, even when the object already has one of that type.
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
        // Without onClick the button has no listener, and clicking it does nothing.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button.gameObject;
    }
}
