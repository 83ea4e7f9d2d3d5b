/*
 * Accepts only the digits 0 to 9, appending each to the text and moving the caret one place; any
 * other character returns the null char, rejecting it.
 */
using System;

namespace TMPro
{
    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text += ch.ToString();
                pos += 1;
                return ch;
            }
            
            return (char)0;
        }
    }
}
