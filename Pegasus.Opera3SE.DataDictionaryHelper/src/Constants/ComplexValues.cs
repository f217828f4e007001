namespace Pegasus.Opera3SE.DataDictionaryHelper.Constants
{
    /// <summary>
    /// Constants for complex values
    /// </summary>
    public static class ComplexValues
    {
        /// <summary>
        /// Data helper complex method attribute
        /// </summary>
        public const string DataHelperMethodAttribute = "DataHelperMethodAttribute";

        /// <summary>
        /// Convertable to Lambda complex method attribute
        /// </summary>
        public const string ConvertableToLambdaAttribute = "ComputedAttribute";
    }
}
