namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// <para>Defines the fixed value codes for the CRM activity frequency.</para>
    /// </summary>
    public static class CRMActivityFrequencyCodes
    {
        /// <summary>
        /// <para>Fixed Value Code - 1.</para>
        /// </summary>
        public const decimal Once = 1;

        /// <summary>
        /// <para>Fixed Value Code - 2.</para>
        /// </summary>
        public const decimal Daily = 2;

        /// <summary>
        /// <para>Fixed Value Code - 3.</para>
        /// </summary>
        public const decimal Weekly = 3;

        /// <summary>
        /// <para>Fixed Value Code - 4.</para>
        /// </summary>
        public const decimal Monthly = 4;

        /// <summary>
        /// <para>Fixed Value Code - 5.</para>
        /// </summary>
        public const decimal Yearly = 5;
    }
}
