/*
 * Exposes the most recently awakened LevelManager through Instance, with a game state whose only
 * value is Playing.
 */
using UnityEngine;

public enum GameState
{
    Playing
}

/// <summary>
/// The level's state.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance;
    public GameState gameStatus;

    void Awake()
    {
        Instance = this;
    }
}
