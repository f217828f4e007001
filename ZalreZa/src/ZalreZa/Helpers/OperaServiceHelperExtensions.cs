namespace ZalreZa.Helpers
{
    /// <summary>
    /// Written for this build (no file held it): the extension form of the Format* functions that
    /// the models call on a raw value, e.g. Value_INNER.PgfnFormatVal(currency, dps, 2).
    /// </summary>
    public static class OperaServiceHelperExtensions
    {
        /// <summary>
        /// Same as OperaServiceHelper.PgfnFormatVal(rawVal, check, firstDps, secondDps).
        /// </summary>
        public static decimal PgfnFormatVal(this decimal rawVal, string check, decimal firstDps, decimal secondDps) =>
            OperaServiceHelper.PgfnFormatVal(rawVal, check, firstDps, secondDps);
    }
}
