/*
 * Shows and hides a pause menu by changing the CanvasGroup on the same object instead of
 * deactivating it. Update keeps running that way, so Escape can reopen the menu. Showing the menu
 * sets timeScale to 0, and hiding it sets timeScale to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuToggle : MonoBehaviour
{
    private CanvasGroup canvasGroup;

    void Awake()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    
    }

    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            ToggleMenu();
        }
    }

    public void ToggleMenu()
    {
        // interactable doubles as the "menu open" flag. The CanvasGroup's starting Inspector
        // values therefore decide whether the first Escape opens or closes the menu.
        if (canvasGroup.interactable == true)
        {
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
            canvasGroup.alpha = 0;
            Time.timeScale = 1;
        }
        else
        {
            canvasGroup.interactable = true;
            canvasGroup.blocksRaycasts = true;
            canvasGroup.alpha = 1;
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Opens the menu whatever its current state. Calling this while the menu is already open
    /// changes nothing.
    /// </summary>
    public void ForceShowMenu()
    {
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        canvasGroup.alpha = 1;
        Time.timeScale = 0;
    }
}
