/*
 * Reveals a string in a TMP label a few characters per frame. It returns the running Coroutine so
 * callers can yield on it until the whole string is shown.
 */
using System.Collections;
using UnityEngine;
using TMPro;

public class TypewriterEffect : MonoBehaviour
{
    [SerializeField] float typewriterSpeed = 50f;

    public Coroutine Run(string textToType, TMP_Text textLabel)
    {
        return StartCoroutine(TypeText(textToType, textLabel));
    }

    private IEnumerator TypeText(string textToType, TMP_Text textLabel)
    {
        textLabel.text = string.Empty;

        float t = 0;
        int charIndex = 0;

        while (charIndex < textToType.Length)
        {
            // typewriterSpeed is characters per second of scaled time. At 50 and 60 fps, t grows
            // about 0.83 per frame, so a 100-character line takes about 2 seconds. At timeScale 0
            // it stops advancing.
            t += Time.deltaTime * typewriterSpeed;
            charIndex = Mathf.FloorToInt(t);
            // Clamping keeps Substring in range when a long frame pushes t past the string's
            // length.
            charIndex = Mathf.Clamp(charIndex, 0, textToType.Length);

            textLabel.text = textToType.Substring(0, charIndex);
            yield return null;
        }

        // Also covers an empty string, where the loop never runs.
        textLabel.text = textToType;
    }
}
