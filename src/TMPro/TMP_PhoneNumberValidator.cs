/*
 * Formats typed digits for a TextMesh Pro input field into the pattern (ddd) ddd-dddd. Each
 * accepted digit is appended to the end of text together with any bracket, space or dash due at
 * that length, and pos is set to where the caret should sit afterwards. The incoming pos value is
 * not read, so the caret position at typing time does not affect where the digit goes.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;


namespace TMPro
{
    // Validates that only Digits from 0 to 9 are entered in the input field
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        #region Phone Number Validator
        public override char Validate(ref string text, ref int pos, char ch)
        {

            Debug.Log("Trying to validate...");
            // Anything other than 0 to 9 is rejected by returning (char)0 with text and pos left
            // unchanged.
            if (ch < '0' || ch > '9')
                return (char)0;
            var length = text.Length;
            // The loop visits every index from 0 to the current length, but only the case where i
            // equals length appends, and pos is overwritten on each pass so the last matching case
            // wins. In effect this switches on text.Length: for lengths up to 13 pos comes from
            // that length's case, while at 14 or more text is left as is and pos ends at 14.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    // Typing 5 ten times into empty text hits lengths 0, 2, 3, 6, 7, 8, 10, 11,
                    // 12, 13, building (5, (55, then (555) with a trailing space, then (555) 5 and
                    // on to (555) 555-5555, with pos going 2, 3, 6, 7, 8, 10, 11, 12, 13, 14.
                    case 0:
                        if (i == length)
                            text = "(" + ch.ToString();
                        pos = 2;
                        break;

                    // Cases 1, 4, 5 and 9 cover lengths the typing path skips, such as text edited
                    // back to (555, and add any missing separator first: length 4 gets a bracket
                    // and space, length 5 a space, length 9 a dash.
                    case 1:
                        if (i == length)
                            text += ch.ToString();
                        pos = 2;
                        break;
                    case 2:
                        if (i == length)
                            text += ch.ToString();
                        pos = 3;
                        break;
                    case 3:
                        if (i == length)
                            text += ch.ToString() + ") ";
                        pos = 6;
                        break;
                    case 4:
                        if (i == length)
                            text += ") " + ch.ToString();
                        pos = 7;
                        break;
                    case 5:
                        if (i == length)
                            text += " " + ch.ToString();
                        pos = 7;
                        break;
                    case 6:
                        if (i == length)
                            text += ch.ToString();
                        pos = 7;
                        break;
                    case 7:
                        if (i == length)
                            text += ch.ToString();
                        pos = 8;
                        break;
                    case 8:
                        if (i == length)
                            text += ch.ToString() + "-";
                        pos = 10;
                        break;
                    case 9:
                        if (i == length)
                            text += "-" + ch.ToString();
                        pos = 11;
                        break;
                    case 10:
                        if (i == length)
                            text += ch.ToString();
                        pos = 11;
                        break;
                    case 11:
                        if (i == length)
                            text += ch.ToString();
                        pos = 12;
                        break;
                    case 12:
                        if (i == length)
                            text += ch.ToString();
                        pos = 13;
                        break;
                    case 13:
                        if (i == length)
                            text += ch.ToString();
                        pos = 14;
                        break;
                }
            }
            return ch;
        }
        #endregion
    }
}
