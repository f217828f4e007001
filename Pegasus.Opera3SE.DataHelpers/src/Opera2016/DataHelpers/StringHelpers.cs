using System;

using DelegateDecompiler;



namespace Pegasus.Opera2016.DataHelpers
{
    public static class StringHelpers
    {
        /// <summary>Make the string a certain length by adding zeros</summary>
        [Computed]
        public static String PadLeftWithZeros(this String text, Int32 length)
        {
            // The padding is 38 zeros, so a length over 38 plus the text length makes Right throw.
            return ("00000000000000000000000000000000000000" + text).Right(length);
        }



        /// <summary>Return N characters from the Right side of the string</summary>
        [Computed]
        public static String Right(this String text, Int32 length)
        {
            // Throws when length exceeds text.Length, and also when length is negative.
            return text.Substring(text.Length - length);
        }
    }
}
