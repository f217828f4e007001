/*
 * Turns an integer stock quantity into display text. GetQuantityDisplayText treats a null factor
 * or null decimal places as factor 0 with two places. GetQuantityDisplayTextResult then prints
 * either a decimal "whole.fraction" value when factor is 0, or "whole/remainder" after dividing by
 * factor.
 */
using DelegateDecompiler;
using Pegasus.Opera3SE.DataHelpers.Attributes;
using System;

namespace Pegasus.Opera3SE.DataHelpers
{
    public static class StockHelpers
    {
        [Computed, DataHelperMethod]
        public static string GetQuantityDisplayText(int quantity, int? factor, int? quantityDecimalPlaces)
        {
            if (!factor.HasValue || !quantityDecimalPlaces.HasValue)
            {
                return GetQuantityDisplayTextResult(quantity, 0, 2);
            }

            return GetQuantityDisplayTextResult(quantity, factor.Value, quantityDecimalPlaces.Value);
        }

        [Computed]
        public static string GetQuantityDisplayTextResult(int quantity, int factor, int quantityDecimalPlaces)
        {
            if (factor == 0)
            {
                // if factor is not set for a product then just divide it by 10 basically decimal places
                var signString = quantity < 0 ? "-" : string.Empty;
                // Widening to long first keeps Math.Abs from overflowing on int.MinValue.
                long absoluteQuantity = Math.Abs((long)quantity);
                var wholePart = Math.Floor(absoluteQuantity / Math.Pow(10, quantityDecimalPlaces));
                // Example: -1234 with 2 places divides 1234 by 100 for whole part 12 and takes
                // remainder 34, giving "-12.34".
                return signString + wholePart.ToString() + (quantityDecimalPlaces == 0 ? string.Empty : "." + StringHelpers.PadLeftWithZeros((absoluteQuantity % (long)Math.Pow(10, quantityDecimalPlaces)).ToString(), quantityDecimalPlaces).ToString());
            }

            // Remainder width is the digit count of factor-1. For example, factor 12 gives width
            // 2, and quantity 25 gives whole part 2 and remainder 1.
            int factorLength = (factor - 1).ToString().Length;
            var negativeString = quantity < 0 ? "-" : string.Empty;
            var wholePartValue = Math.Floor((double)Math.Abs(quantity) / (double)factor);
            return negativeString + wholePartValue.ToString() + (factorLength == 0 ? string.Empty : "/" + StringHelpers.PadLeftWithZeros((Math.Abs(quantity) % factor).ToString(), factorLength));
        }
    }
}
