/*
 * Runs the countdown that decides the lose condition. The time starts at countDown, drains each
 * frame, and can be raised by AddTime or lowered by MinusTime from pickups and guards. When it
 * reaches zero, StopTimer freezes it once, shows "You lose!" in the shared result text and, three
 * real-time seconds later, asks the in-game menu's PauseMenuToggle to show. timeFrozen is public
 * and is also set by the delivery point on a win, which stops every method here from changing the
 * time. The label turns red and pulses once the value drops below 15.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class TimeController : MonoBehaviour
{
    /// <summary>
    /// While this is true, Update, AddTime, MinusTime and StopTimer all leave the time alone.
    /// </summary>
    public bool timeFrozen = false;  
    public float countDown = 60;
    public TextMeshProUGUI countText;
    public GameObject winTextObject;
    public GameObject inGameMenuCanvas;


    /// <summary>
    /// Seconds remaining; countDown is only its starting value.
    /// </summary>
    private float time;
    public float TimeLeft => time;
    private CanvasGroup menuCanvasGroup;
    private Coroutine warningRoutine;

    // Start is called before the first frame update
    void Start()
    {
        time = countDown;

        if (winTextObject != null)
        {
            winTextObject.SetActive(false);
        }
        else
        {
            Debug.LogError("winTextObject is not assigned in the Inspector!");
        }

        if (inGameMenuCanvas != null)
        {
           
            menuCanvasGroup = inGameMenuCanvas.GetComponent<CanvasGroup>();
            if (menuCanvasGroup == null)
            {
                Debug.LogError("CanvasGroup component missing on inGameMenuCanvas");
            }
            else
            {
                // Initially hide the menu but keep it active
                menuCanvasGroup.alpha = 0;
                menuCanvasGroup.interactable = false;
                menuCanvasGroup.blocksRaycasts = false;
            }
        }
        else
        {
            Debug.LogError("inGameMenuCanvas is not assigned in the Inspector");
        }

        UpdateTimerUI();
    }

    // Update is called once per frame
    void Update()
    {
         if (timeFrozen == true)
        {
            return;  // Skip all updates
        }
        
        // Once time is at or below zero, StopTimer is called every frame, and its own guard keeps
        // the lose sequence from repeating.
        if (time > 0)
        {
            time -= Time.deltaTime;
            UpdateTimerUI();
        }else{
            StopTimer();
        }
    }
    public void AddTime(float seconds)
    {
        if (!timeFrozen)
        {
            // Not capped, so pickups can push the time above countDown.
            time += seconds;
            Debug.Log("Time increased! New time: " + time);
            UpdateTimerUI();
        }
    }

    public void MinusTime(float seconds)
    {
        // Example: with 12 seconds left, a 20 second hit gives -8, which is clamped to 0, and the
        // next Update ends the game.
        if (!timeFrozen && time > 0)
        {
            time -= seconds;

            if (time < 0)
            {
                time = 0;
            }

            Debug.Log("Time reduced! New time: " + time);
            UpdateTimerUI();
        }
    }

    public void StopTimer()
    {
        if(!timeFrozen){
            Debug.Log("Timer stopped due to game over.");
            timeFrozen = true;  // Set this FIRST to prevent further time updates
            ShowLoseMessage();
            StartCoroutine(ShowMenuAfterDelay(3f)); 
        }
    }

    void UpdateTimerUI()
    {
        if (countText != null)
        {
            // The format "0" rounds to whole seconds and Max hides negatives, so 14.6 shows as 15
            // and -0.2 shows as 0.
            countText.text = "Time left: " + Mathf.Max(time, 0).ToString("0");

            // The check uses the unrounded time, so 14.6 already gets the warning even though it
            // reads 15.
            if (time < 15)  // 🔥 15 seconds left
            {
                countText.text = "Time left: " + Mathf.Max(time, 0).ToString("0") + "\nHurry up!";

                if (warningRoutine == null) warningRoutine = StartCoroutine(WarningEffect());
            }
        }
    }

    public IEnumerator WarningEffect()
    {
        countText.color = Color.red;

        float pulseDuration = 0.3f;
        float scaleMultiplier = 1.5f;

        Vector3 originalScale = countText.rectTransform.localScale;

        // Scale up
        float t = 0;
        while (t < pulseDuration)
        {
            t += Time.deltaTime;
            // The pulse grows to 1.5 times the original scale in 0.3 seconds and shrinks back in
            // another 0.3; at t 0.15 the scale is 1.25.
            float scale = Mathf.Lerp(1f, scaleMultiplier, t / pulseDuration);
            countText.rectTransform.localScale = originalScale * scale;
            yield return null;
        }

        // Scale down
        t = 0;
        while (t < pulseDuration)
        {
            t += Time.deltaTime;
            float scale = Mathf.Lerp(scaleMultiplier, 1f, t / pulseDuration);
            countText.rectTransform.localScale = originalScale * scale;
            yield return null;
        }
        warningRoutine = null;
    }


    void ShowLoseMessage()
    {
        if (winTextObject != null)
        {
            winTextObject.SetActive(true);

            TextMeshProUGUI winTextValue = winTextObject.GetComponent<TextMeshProUGUI>();
            winTextValue.text = "You lose!";
        }
        else
        {
            Debug.LogError("winTextObject is NULL! Cannot display 'You lose!'");
        }
    }

     IEnumerator ShowMenuAfterDelay(float delay)
    {
        Debug.Log("Wait for 3 secs before ingamemenu");
        yield return new WaitForSecondsRealtime(delay);  // WaitForSeconds if you don't pause timeScale

        // Unlike the win path, this does not set Time.timeScale to 0.
        PauseMenuToggle pauseMenu = inGameMenuCanvas.GetComponent<PauseMenuToggle>();
        if (pauseMenu != null)
        {
            pauseMenu.ForceShowMenu();
        }
        else
        {
            Debug.LogError("PauseMenuToggle component not found on inGameMenuCanvas!");
        }
    }
}
