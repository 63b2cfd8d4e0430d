using UnityEngine;
using UnityEngine.SceneManagement; // must add the library to add scenemanagement

public class BackToMenu : MonoBehaviour
{
    public void StartMenu()
    {
        Debug.Log("Back to Menu Called");

        // load menu scene
        SceneManager.LoadScene("GameMenuScene");

        // unpause the game
        Time.timeScale = 1f;
    }
}
