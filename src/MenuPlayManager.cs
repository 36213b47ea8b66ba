/*
 * Keeps a once-per-day on/off choice for the play menu in PlayerPrefs and switches the menu's
 * child objects between two layouts. The value is stored under "TOGGLE_VALUE" along with the local
 * date it was written, under "TOGGL_SET_DATE". Awake resets the value to off when that date is not
 * today, so a choice lasts only for the calendar day it was made. ShowMenuPlay sets the title
 * layout, InitMenuPlay either plays an animation or swaps to the choice layout, and
 * OnToggleChanged writes the toggle's state back.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class MenuPlayManager : MonoBehaviour
{
    public string TOGGL_SET_DATE = "TOGGL_SET_TIME";
    public const string TOGGLE_ON = "TOGGLE_ON";
    public const string TOGGLE_OFF = "TOGGLE_OFF";

    /// <summary>
    /// Set in Awake, so GetInstance returns null until some instance has woken, and afterwards
    /// returns the one that woke most recently.
    /// </summary>
    private static MenuPlayManager instance;

    public static MenuPlayManager GetInstance()
    {
        return instance;
    }

    void Awake()
    {
        instance = this;
        // On first run the stored date is empty, so it never matches and the value is reset to
        // off. The call after this re-saves the value, possibly just reset, and stamps today's
        // date.
        if (!BSameDay())
        {
            SetToggleOn(false);
        }

        SetToggleOn(BToggleOn());
    }

    // Start is called before the first frame update
    void Start()
    {
        ShowMenuPlay();
        if (GameConstants.IS_DAN_JI_LOGIC)
        {
            GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/TipText").gameObject.SetActive(false);
        }
    }

    public void SetToggleTime()
    {
        string timeNow = DateTime.Now.ToString("yyyy-MM-dd");
        PlayerPrefs.SetString("TOGGL_SET_DATE", timeNow);
    }

    public string GetToggleTime()
    {
        return PlayerPrefs.GetString("TOGGL_SET_DATE", string.Empty);
    }

    /// <summary>
    /// Compares "yyyy-MM-dd" strings built from local time, so the day rolls over at local midnight
    /// rather than after 24 hours.
    /// </summary>
    public bool BSameDay()
    {
        string timeNow = DateTime.Now.ToString("yyyy-MM-dd");
        return timeNow == GetToggleTime();
    }

    /// <summary>
    /// Every write also stamps today's date, which keeps the stored value valid for BSameDay until
    /// the day changes.
    /// </summary>
    public void SetToggleOn(bool isOn)
    {
        string toggleValue = string.Empty;
        if (isOn)
        {
            toggleValue = TOGGLE_ON;
        }
        else
        {
            toggleValue = TOGGLE_OFF;
        }
        SetToggleTime();
        PlayerPrefs.SetString("TOGGLE_VALUE", toggleValue);
    }

    public bool BToggleOn()
    {
        // An unset key reads as off, and any stored text other than TOGGLE_ON also counts as off.
        return PlayerPrefs.GetString("TOGGLE_VALUE", TOGGLE_OFF) == TOGGLE_ON;
    }

    public void ShowMenuPlay()
    {
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/TipText").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/StartButton").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/ChooseButton").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Toggle").gameObject.SetActive(false);

        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Title_text").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Boost1").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Boost2").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Boost3").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Play").gameObject.SetActive(true);
    }

    public void InitMenuPlay()
    {
        if (GameConstants.IS_DAN_JI_LOGIC)
        {
            GameObject.Find("CanvasGlobal").transform.Find("MenuPlay").GetComponent<AnimationManager>().Play();
            return;
        }

        // With the toggle on, the PreFailed animation plays instead and the choice controls stay
        // hidden.
        if (BToggleOn())
        {
            GameObject.Find("CanvasGlobal").transform.Find("PreFailed").GetComponent<AnimationManager>().Play();
            return;
        }

        // Reverse of ShowMenuPlay: the choice controls are shown and the title, boosts and Play
        // object are hidden.
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/TipText").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/StartButton").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/ChooseButton").gameObject.SetActive(true);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Toggle").gameObject.SetActive(true);

        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Title_text").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Boost1").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Boost2").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Boost3").gameObject.SetActive(false);
        GameObject.Find("CanvasGlobal").transform.Find("MenuPlay/Image/Play").gameObject.SetActive(false);
    }

    public void OnToggleChanged()
    {
        // The path is resolved from this object's own transform, not through CanvasGlobal like the
        // other lookups.
        bool isOn = transform.Find("Image/Toggle").GetComponent<Toggle>().isOn;
        SetToggleOn(isOn);
    }
}
