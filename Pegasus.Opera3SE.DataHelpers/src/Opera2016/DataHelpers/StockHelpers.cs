/*
 * Turns an integer stock quantity into display text, either as a decimal with a fixed number of
 * places or as whole units and a zero-padded remainder against a factor. The nullable entry point
 * picks the settings and delegates to the non-nullable formatter.
 */
using System;

using DelegateDecompiler;

using Pegasus.Opera2016.DataHelpers.Attributes;



namespace Pegasus.Opera2016.DataHelpers
{
    public static class StockHelpers
    {
        #region Methods


        [Computed]
        [DataHelperMethod]
        public static string GetQuantityDisplayText(Int32 quantity, Int32? factor, Int32? quantityDecimalPlaces)
        {
            if (factor == null || quantityDecimalPlaces == null)
            {
                // With either setting missing, quantity 12345 shows as "123.45".
                return GetQuantityDisplayTextResult(quantity, 0, 2);
            }

            // Return
            return GetQuantityDisplayTextResult(quantity, factor.Value, quantityDecimalPlaces.Value);
        }



        /// <summary>Format the value returned form the factor calculations</summary>
        [Computed]
        public static String GetQuantityDisplayTextResult(Int32 quantity, Int32 factor, Int32 quantityDecimalPlaces)
        {
            // The Int64 cast lets Math.Abs handle Int32.MinValue without overflow; quantity -5
            // with two places gives "-0.05".
            if (factor == 0)
            {
                // No factor inserted
                return (quantity < 0 ? "-" : string.Empty) + Math.Floor((Double)Math.Abs((Int64)quantity) / Math.Pow(10, (Double)quantityDecimalPlaces)) + (quantityDecimalPlaces != 0 ? "." + (Math.Abs((Int64)quantity) % (Int64)Math.Pow(10, (Double)quantityDecimalPlaces)).ToString().PadLeftWithZeros(quantityDecimalPlaces) : string.Empty);
            }
            else
            {
                // Factor is inserted
                Int32 decimals = (factor - 1).ToString().Length;
                // Quantity 30, factor 12: decimals is 2, giving "2/06".
                return (quantity < 0 ? "-" : string.Empty) + Math.Floor((Double)Math.Abs(quantity) / (Double)factor) + (decimals == 0 ? string.Empty : "/" + (Math.Abs(quantity) % factor).ToString().PadLeftWithZeros(decimals));
            }
        }


        #endregion
    }
}
