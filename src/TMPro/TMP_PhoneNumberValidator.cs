/*
 * Formats digits typed into a TMP input field as a phone number shaped like (555) 555-5555.
 * Non-digits are rejected by returning the null character. A digit is appended together with any
 * bracket, space or hyphen due at the current text length, and the caret is moved past it.
 */
using System;
using UnityEngine;


namespace TMPro
{
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        /// <summary>
        /// Method to validate the current input against the input validation rules.
        /// </summary>
        /// <param name="text">The current text used to validate against this validation rule.</param>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");
            // 48 to 57 are the character codes of '0' to '9'.
            if (ch < 48 || ch > 57)
                return '\0';

            int length = text.Length;

            // Only the pass where i equals the current length appends; earlier passes just reset
            // pos, so the last pass sets the caret. From empty, typing 5 gives "(5" with pos 2. At
            // length 3 a digit gives "(555) " with pos 6, and at length 8 it gives "(555) 555-"
            // with pos 10.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0:
                        if (i == length)
                            text = "(" + ch;
                        pos = 2;
                        break;
                    case 1:
                        if (i == length)
                            text += ch;
                        pos = 2;
                        break;
                    case 2:
                        if (i == length)
                            text += ch;
                        pos = 3;
                        break;
                    case 3:
                        // A char plus a string concatenates, so this appends the digit followed by
                        // the closing bracket and a space.
                        if (i == length)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    case 4:
                        if (i == length)
                            text += ") " + ch;
                        pos = 7;
                        break;
                    case 5:
                        if (i == length)
                            text += " " + ch;
                        pos = 7;
                        break;
                    case 6:
                        if (i == length)
                            text += ch;
                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                            text += ch;
                        pos = 8;
                        break;
                    case 8:
                        if (i == length)
                            text += ch + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                            text += "-" + ch;
                        pos = 11;
                        break;
                    case 10:
                        if (i == length)
                            text += ch;
                        pos = 11;
                        break;
                    case 11:
                        if (i == length)
                            text += ch;
                        pos = 12;
                        break;
                    case 12:
                        if (i == length)
                            text += ch;
                        pos = 13;
                        break;
                    // At length 14 the number is full: no case matches, pos stays 14 from this
                    // case and the text is unchanged, yet the digit is still returned.
                    case 13:
                        if (i == length)
                            text += ch;
                        pos = 14;
                        break;
                }
            }

            return ch;
        }
    }
}
