/*
 * Acts as the win trigger at the drop-off point. When the player enters, it shows "You Win!!" and
 * freezes the TimeController, so the countdown, pickups and guard hits stop changing the time.
 * After three real-time seconds it pauses the game and asks the in-game menu's PauseMenuToggle to
 * show. The menu starts hidden through its CanvasGroup rather than being deactivated, so the
 * canvas object and its components stay reachable.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class DeliveryDestination : MonoBehaviour
{
    public GameObject winTextObject;  // assign your win text object here
    public TimeController timeController;
    public GameObject inGameMenuCanvas;
    private CanvasGroup menuCanvasGroup;

    void Start()
    {
        winTextObject.SetActive(false);

        if (inGameMenuCanvas != null)
        {
            menuCanvasGroup = inGameMenuCanvas.GetComponent<CanvasGroup>();
            if (menuCanvasGroup != null)
            {
                menuCanvasGroup.alpha = 0;  // Make it invisible
                menuCanvasGroup.interactable = false;
                menuCanvasGroup.blocksRaycasts = false;
            }
        }
    }

void OnTriggerEnter(Collider c)
{
    if (c.gameObject.CompareTag("Player"))
    {
        winTextObject.SetActive(true);

        TextMeshProUGUI winTextValue = winTextObject.GetComponent<TextMeshProUGUI>();
        winTextValue.text = "You Win!!";

        // With timeFrozen set, TimeController.StopTimer does nothing, so a lose message cannot
        // follow a win.
        timeController.timeFrozen = true;

        // Wait 3 seconds before showing menu
        StartCoroutine(ShowMenuAfterDelay(3f));  // 3 seconds wait
    }
}

    IEnumerator ShowMenuAfterDelay(float delay)
    {

        Debug.Log("waiting for 3 secs");
        yield return new WaitForSecondsRealtime(delay);  // WaitForSeconds if you don't pause timeScale

        Time.timeScale = 0f;  // Pause game

        Debug.Log("activate ingamemenu");

        PauseMenuToggle pauseMenu = inGameMenuCanvas.GetComponent<PauseMenuToggle>();
        if (pauseMenu != null)
        {
            pauseMenu.ForceShowMenu();
        }
        else
        {
            Debug.LogError("ingamemenu not assigned");
        }
    }
}
