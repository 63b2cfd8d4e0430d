/*
 * Sets timeScale back to 1 before loading. LevelLoader waits in scaled time, so at a paused
 * timeScale of 0 the load would never happen.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour
{
    public LevelLoader levelLoader;

    public void StartGame()
    {
        Time.timeScale = 1;
        levelLoader.LoadNextScene();
    }
}
