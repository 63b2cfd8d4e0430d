/*
 * Loads the scene named MasterScene and sets timeScale back to 1, undoing a pause that
 * PauseMenuToggle set to 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InGameStarter : MonoBehaviour
{
    public void StartGame()
    {
        Debug.Log("StartGame Called");
        SceneManager.LoadScene("MasterScene");
        Time.timeScale = 1;
    }
}
