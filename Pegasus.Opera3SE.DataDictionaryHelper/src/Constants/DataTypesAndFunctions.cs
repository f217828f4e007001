/*
 * Two choice lists for a data dictionary: validation class names for client fields, and text
 * positions "1" to "30" that can be preceded by start-of-text and end-of-text markers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pegasus.Opera3SE.DataDictionaryHelper.Constants
{
    public static class ClientFieldValidationClassTypes
    {
        public const string
            DateValidationClass="frmDVTdate", TextValidationClass = "frmDVTtext", TextValidationClass2 = "frmDVText", NumericValidationClass="frmDVTnumber";
        public static string[] GetAllTypes()
        {
            return new string[]{DateValidationClass, TextValidationClass, NumericValidationClass, TextValidationClass2};
        }
    }

    public static class TextPositionTypes
    {
        public const string StartOfText = "<<Start of text>>";
        public const string EndOfText = "<<End of text>>";
        public static string[] GetAllTypes(bool includeStartOfTextOption=false, bool includeEndOfTextOption=false)
        {
            List<string> availableValues=new List<string>(Enumerable.Range(1, 30).Select(n => n.ToString()).ToList());
            if (includeEndOfTextOption)
                availableValues.Insert(0, EndOfText);
            // StartOfText is inserted at index 0 after EndOfText, so with both flags set the list
            // runs StartOfText, EndOfText, then "1" to "30", 32 entries in all.
            if (includeStartOfTextOption)
                availableValues.Insert(0, StartOfText);
            return availableValues.ToArray();
        }
    }
}
