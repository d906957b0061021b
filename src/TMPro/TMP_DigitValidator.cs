using System;
using UnityEngine;


namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        /// <summary>
        /// Method to validate the current input against the input validation rules.
        /// </summary>
        /// <param name="text">The current text used to validate against this validation rule.</param>
        public override char Validate(ref string text, ref int pos, char ch)
        {
            // 48 to 57 are '0' to '9'; returning '\0' rejects the key. Accepted digits are always
            // appended at the end, whatever pos was.
            if (ch < 48 || ch > 57)
                return '\0';

            text += ch;
            pos += 1;
            return ch;
        }
    }
}
