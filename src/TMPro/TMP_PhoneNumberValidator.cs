/*
 * Formats digits into "(ddd) ddd-dddd" as they are typed, inserting brackets, the space and the
 * dash around them; non-digits return the null char and are rejected. The digit is always appended
 * at the end of the text, whatever the caret position was.
 */
using System;
using UnityEngine;

namespace TMPro
{
    [Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            if (ch < '0' || ch > '9')
                return (char)0;

            int length = text.Length;

            // Only the case equal to the current length adds text, but every visited case
            // overwrites pos, so the caret ends where the last case puts it. From 14 characters
            // on, nothing is appended and pos ends at 14.
            for (int i = 0; i < (length + 1); i++)
            {
                switch (i)
                {
                    // Empty text becomes "(" plus the digit, with the caret after it at 2.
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
                    // For example "(12" plus '3' gives "(123) " and the caret at 6, past the
                    // space.
                    case 3:
                        if (i == length)
                            text += ch + ") ";
                        pos = 6;
                        break;
                    // Handles text like "(123" that lacks the closing bracket, adding ") " before
                    // the digit.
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
                    // Handles "(123) 456" without the dash, for example giving "(123) 456-7".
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
                    case 13:
                        if (i == length)
                            text += ch;
                        pos = 14;
                        break;
                }
            }

            // The accepted digit is returned even when no text was appended.
            return ch;
        }
    }
}
