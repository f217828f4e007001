/*
 * Encodes one licence block: a function code and a value are packed into one integer as code ×
 * 100000 + value, written as five base-32 characters from a fixed alphabet, and decoded back the
 * same way. Describe turns a block into name=value text, showing expiry values as dates and
 * undefined codes with an Unknown prefix.
 */
using System;

namespace Pegasus.Opera3SE.Bespoke
{
    /// <summary>
    /// A single block of a licence key, holding one function and its value.
    /// </summary>
    public class LicenceItem
    {
        private const string Alphabet = "QRMNYZ23EHUX8JKL47ADST9PFGVW56BC";
        /// <summary>
        /// Values must lie in 0–99999; anything larger spills into the function code when decoded.
        /// </summary>
        private const int ValueVariations = 100000;
        /// <summary>
        /// Five base-32 digits hold numbers below 32^5 = 33,554,432, so function codes up to 334
        /// fit with any value.
        /// </summary>
        private const int KeyBlockLength = 5;

        public KeyFunctions FunctionCode { get; set; }
        public int FunctionValue { get; set; }

        /// <summary>
        /// The block in its encoded (base 32) form
        /// </summary>
        public string Encoded
        {
            get
            {
                return ToBase32((int)FunctionCode * ValueVariations + FunctionValue);
            }
            set
            {
                int combined = FromBase32(value);
                FunctionValue = combined % ValueVariations;
                // For example, 301234 gives value 1234 and code 3.
                FunctionCode = (KeyFunctions)((combined - FunctionValue) / ValueVariations);
            }
        }

        /// <summary>
        /// Readable form of the block, dates shown as dates
        /// </summary>
        public string Describe
        {
            get
            {
                int unused = 0;
                string functionName = FunctionCode.ToString();
                // An enum value with no named member prints as digits, which is how an undefined
                // code is detected; LicenceKey rejects any key whose summary contains this prefix.
                if (int.TryParse(functionName, out unused))
                {
                    functionName = "UnknownKeyFunction" + functionName;
                }

                if (FunctionCode == KeyFunctions.ExpiryDate || FunctionCode == KeyFunctions.DataConnectorExpiryDate)
                {
                    // Expiry values count days after a fixed base date.
                    return string.Format("{0}={1:dd/MM/yyyy}", functionName, new DateTime(2000, 1, 1).AddDays(FunctionValue));
                }

                return string.Format("{0}={1:00000}", functionName, FunctionValue);
            }
        }

        public LicenceItem(KeyFunctions funcCode, int funcValue)
        {
            FunctionCode = funcCode;
            FunctionValue = funcValue;
        }

        public LicenceItem(string base32)
        {
            Encoded = base32;
        }

        private string ToBase32(int value)
        {
            string result = string.Empty;
            int remaining = value;
            for (int i = 0; i < KeyBlockLength; i++)
            {
                int digit = remaining % 32;
                remaining = (remaining - digit) / 32;
                // Digits are produced least significant first and prepended, so the string reads
                // most significant first; only the low five digits are kept.
                result = Alphabet.Substring(digit, 1) + result;
            }

            return result;
        }

        private int FromBase32(string base32value)
        {
            int result = 0;
            for (int i = 0; i < KeyBlockLength; i++)
            {
                int digit = Alphabet.IndexOf(base32value.Substring(i, 1));
                result = result * 32 + digit;
            }

            return result;
        }
    }
}
