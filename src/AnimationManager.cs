using UnityEngine;

/// <summary>
/// A panel's animation: Play ends in the level starting, GoOnFailed lets play go on after a
/// failure.
/// </summary>
public class AnimationManager : MonoBehaviour
{
    public void Play()
    {
        gameObject.SetActive(false);
        LevelManager.Instance.gameStatus = GameState.Playing;
    }

    public void GoOnFailed()
    {
        LevelManager.Instance.gameStatus = GameState.Playing;
    }
}
