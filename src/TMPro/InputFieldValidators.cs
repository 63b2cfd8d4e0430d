/*
 * Two TextMeshPro input validators. Each receives the current text, the caret position and the
 * typed character, rewrites text and pos through ref, and returns the accepted character or char 0
 * to reject it. The digit validator appends any 0–9 and rejects everything else. The phone
 * validator builds a (xxx) xxx-xxxx layout by appending each digit plus punctuation, chosen by how
 * long the text already is. Both append at the end of the text whatever pos is.
 */
using System;
using UnityEngine;


namespace TMPro
{
    /// <summary>
    /// Input Validator to restrict input to digits. [0...9]
    /// </summary>
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                // pos is moved one step forward, but the character is added at the end of text,
                // not at pos.
                pos += 1;
                return ch;
            }

            // char 0 signals rejection, so the text and caret stay unchanged.
            return (char)0;
        }
    }
    

    /// <summary>
    /// Input Validator to restrict input to Phone Number with format (888) 888 - 8888
    /// </summary>
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            if (ch < '0' || ch > '9') return (char)0;

            // The existing length decides the case. The loop runs i from 0 to count, but text
            // changes only when i equals count. pos ends with the value from the last matching
            // case, so for lengths up to 13 it lands just after the appended text.
            int count = text.Length;
            for (int i = 0; i < count + 1; i++)
            {
                switch (i)
                {
                    case 0:
                        // Empty text: typing 5 gives "(5" with pos 2.
                        if (i == count)
                            text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:
                        // Handles text that is only "(", for example after deleting back to it, by
                        // appending the digit directly.
                        if (i == count)
                            text = text + ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == count)
                            text = text + ch;
                        pos = 3;
                        break;
                    case 3:
                        // Example: "(55" plus 5 gives "(555) ", and pos 6 equals the new length.
                        if (i == count)
                            text = text + ch + ") ";
                        pos = 6;
                        break;
                    case 4:
                        // Length 4 means the closing ") " was deleted, so it is put back before
                        // the digit.
                        if (i == count)
                            text = text + ") " + ch;
                        pos = 7;
                        break;
                    case 5:
                        // Length 5 ends in ")", so only the space is restored before the digit.
                        if (i == count)
                            text = text + " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == count)
                            text = text + ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == count)
                            text = text + ch;
                        pos = 8;
                        break;
                    case 8:
                        // Example: "(555) 55" plus 5 gives "(555) 555-", with pos 10 after the
                        // dash.
                        if (i == count)
                            text = text + ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        // Length 9 means the dash was deleted, so it is reinserted before the
                        // digit.
                        if (i == count)
                            text = text + "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == count)
                            text = text + ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == count)
                            text = text + ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == count)
                            text = text + ch;
                        pos = 13;
                        break;
                    case 13:
                        // The fourteenth character completes "(555) 555-5555". At length 14 no
                        // case matches, so text is left unchanged.
                        if (i == count)
                            text = text + ch;
                        pos = 14;
                        break;
                }
            }

            return ch;
        }
    }
}
