/*
 * Plays the transition animation, waits transitionTime seconds, then loads the scene that follows
 * the active one in build order.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour
{
    public Animator transition;
    public float transitionTime = 1f;
    public void LoadNextScene()
    {
        // Example: from build index 2 this loads index 3. From the last scene in the build list,
        // the target index does not exist.
        StartCoroutine(LoadScene(SceneManager.GetActiveScene().buildIndex + 1));
    }

    IEnumerator LoadScene(int sceneIndex)
    {
        transition.SetTrigger("Start");
        // WaitForSeconds counts scaled time, so at timeScale 0 this never ends. That is why
        // GameStarter resets timeScale first.
        yield return new WaitForSeconds(transitionTime);
        SceneManager.LoadScene(sceneIndex);
    }
}
