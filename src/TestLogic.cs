/*
 * The isTestLogin inspector toggle loads the scene named game, then clears itself so it fires
 * once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class TestLogic : MonoBehaviour
{
    public bool isTestLogin;
    private void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (isTestLogin)
        {
            SceneManager.LoadScene("game");
            isTestLogin = false;
        }
    }

}
