namespace RENLETIX.Extensions
{
    internal static class StringExtensions
    {
        /// <summary>
        /// The first maxLength characters; shorter values and null are returned unchanged.
        /// </summary>
        public static string Truncate(this string value, int maxLength)
        {
            return value == null || value.Length <= maxLength ? value : value.Substring(0, maxLength);
        }
    }
}
