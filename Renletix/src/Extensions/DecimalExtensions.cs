/*
 * Divides a decimal by ten to a given power using double arithmetic; 1234 shifted by 2 gives
 * 12.34.
 */
using System;

namespace RENLETIX.Extensions
{
    internal static class DecimalExtensions
    {
        public static decimal Shift(this decimal value, decimal decimalPlaces)
        {
            return Convert.ToDecimal((double)value / Math.Pow(10, (double)decimalPlaces));
        }
    }
}
