/*
 * Keeps the lives count in a static field: Awake loads it from PlayerPrefs key Lifes, 5 when
 * unset, and AddLife adds to it and saves at once.
 */
using UnityEngine;

/// <summary>
/// The player's lives, kept in PlayerPrefs.
/// </summary>
public class InitScript : MonoBehaviour
{
    public static InitScript Instance;
    public static int lifes;

    void Awake()
    {
        Instance = this;
        lifes = PlayerPrefs.GetInt("Lifes", 5);
    }

    public void AddLife(int count)
    {
        lifes += count;
        PlayerPrefs.SetInt("Lifes", lifes);
        PlayerPrefs.Save();
        Debug.Log("体力" + lifes);
    }
}
