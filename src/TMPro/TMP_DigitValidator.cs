using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;


namespace TMPro
{
    #region Additional Input Validators
    // Validates that only Digits from 0 to 9 are entered in the input field
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                // An accepted digit is added to the text and moves the caret forward by one.
                text += ch;
                pos += 1;
                return ch;
            }

            // Returning char 0 rejects the character and leaves pos unchanged.
            return (char)0;
        }
    }

}
#endregion
