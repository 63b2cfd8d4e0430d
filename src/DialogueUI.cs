/*
 * Plays a dialogue sequence when the scene starts. After a one-second pause it types each line of
 * a DialogueObject into a label, switches the camera to match the line index, and shows one of
 * three arrow cards on particular lines. It waits for Space before moving to the next line. Once
 * the last line is dismissed, it hides the box and has LevelLoader load the next build-index
 * scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class DialogueUI : MonoBehaviour
{
    [SerializeField] private GameObject dialogueBox;
    [SerializeField] private TMP_Text textLabel;
    [SerializeField] private DialogueObject testDialogue;
    /// <summary>
    /// Fetched in Start from the same GameObject. If no TypewriterEffect is attached, this stays
    /// null and the first typed line fails.
    /// </summary>
    private TypewriterEffect typewriterEffect;
    public LevelLoader levelLoader;
    [SerializeField] private DialogueCamSwitcher dialogueCamSwitcher; // '카메라 조작' 오브젝트, DialogueCamSwitcher 스크립트 연결
    [SerializeField] private GameObject arrow1; // 카메라 조작 card
    [SerializeField] private GameObject arrow2; // 상호작용 card
    [SerializeField] private GameObject arrow3; // 게임시작 card

    private void Start()
    {
        typewriterEffect = GetComponent<TypewriterEffect>();
        // Closing and then showing at once leaves the box active with an empty label for the
        // one-second wait.
        CloseDialogueBox();
        ShowDialogue(testDialogue);
    }

    public void ShowDialogue(DialogueObject dialogueObject)
    {
        dialogueBox.SetActive(true);
        // Each call starts an independent coroutine. Two running at once would both write
        // textLabel and both call LoadNextScene.
        StartCoroutine(StepThroughDialogue(dialogueObject));
    }
    private IEnumerator StepThroughDialogue(DialogueObject dialogueObject)
    {
        textLabel.text = string.Empty;
        yield return new WaitForSeconds(1);

        
        // An empty Dialogue array skips the loop, so the box closes and the scene changes after
        // about 1.5 seconds.
        for (int i = 0; i < dialogueObject.Dialogue.Length; i++)
        {
            // 카메라 전환
            if (dialogueCamSwitcher != null)
            {
                if (i == 0) dialogueCamSwitcher.SwitchToCam0();
                else if (i == 1) dialogueCamSwitcher.SwitchToCam1();
                else if (i == 2) dialogueCamSwitcher.SwitchToCam2();
                else if (i == 3) dialogueCamSwitcher.SwitchToCam3();
                else if (i == 4) dialogueCamSwitcher.SwitchToCam4();
                else if (i == 5) dialogueCamSwitcher.SwitchToCam5();
                else if (i == 6) dialogueCamSwitcher.SwitchToCam6();
                else if (i == 7) dialogueCamSwitcher.SwitchToCam7();
                else if (i == 8) dialogueCamSwitcher.SwitchToCam8();
                else if (i == 9) dialogueCamSwitcher.SwitchToCam9();
                else if (i == 10) dialogueCamSwitcher.SwitchToCam10();
                else if (i == 11) dialogueCamSwitcher.SwitchToCam11();
                else if (i == 12) dialogueCamSwitcher.SwitchToCam12();
            }   else
                {
                    Debug.LogWarning("DialogueCamSwitcher is not assigned!");
                }

            // The two-second wait comes after the camera switch but before typing starts, so the
            // new shot appears while the previous line's text is still in the label.
            if (i == 6) // 7페이지에서 카드1 저장
            {
                yield return new WaitForSeconds(2);
                if (arrow1 != null)
                {
                    arrow1.SetActive(true);
                }
                if (arrow2 != null)
                {
                    arrow2.SetActive(false);
                }
                if (arrow3 != null)
                {
                    arrow3.SetActive(false);
                }
            }    
            else if (i == 10) // 11페이지에서 카드2 저장
            {
                yield return new WaitForSeconds(2);
                if (arrow1 != null)
                {
                    arrow1.SetActive(false);
                }
                if (arrow2 != null)
                {
                    arrow2.SetActive(true);
                }
                if (arrow3 != null)
                {
                    arrow3.SetActive(false);
                }
            }   
            else if (i == 11) // 12페이지에서 카드3 저장
            {
                if (arrow1 != null)
                {
                    arrow1.SetActive(false);
                }
                if (arrow2 != null)
                {
                    arrow2.SetActive(false);
                }
                if (arrow3 != null)
                {
                    arrow3.SetActive(true);
                }
            }
            else
            {
                // Every other line hides all three cards, so each card is visible only while its
                // own line is on screen.
                if (arrow1 != null)
                {
                    arrow1.SetActive(false);
                }
                if (arrow2 != null)
                {
                    arrow2.SetActive(false);
                }
                if (arrow3 != null)
                {
                    arrow3.SetActive(false);
                }
            }

            // 대사 한 줄씩 출력
            yield return typewriterEffect.Run(dialogueObject.Dialogue[i], textLabel);
            // This wait starts only after typing finishes, and GetKeyDown is true only in the
            // frame of the press. A Space pressed mid-typing therefore does not skip ahead.
            yield return new WaitUntil(() => Input.GetKeyDown(KeyCode.Space));
        }

        CloseDialogueBox();
        yield return new WaitForSeconds(0.5f);
        // levelLoader has no null check and must be assigned. Its transition adds transitionTime
        // on top of the 0.5 second pause.
        levelLoader.LoadNextScene();
    }

    private void CloseDialogueBox()
    {
        dialogueBox.SetActive(false);
        textLabel.text = string.Empty;
    }
}
