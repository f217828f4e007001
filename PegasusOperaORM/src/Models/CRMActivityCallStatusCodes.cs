namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// <para>Defines the fixed value codes for the call task status.</para>
    /// </summary>
    public static class CRMActivityCallStatusCodes
    {
        /// <summary>
        /// <para>Fixed Value Code - 1.</para>
        /// </summary>
        public const decimal Accepted = 1;

        /// <summary>
        /// <para>Fixed Value Code - 2.</para>
        /// </summary>
        public const decimal Rejected = 2;

        /// <summary>
        /// <para>Fixed Value Code - 3.</para>
        /// </summary>
        public const decimal Planned = 3;

        /// <summary>
        /// <para>Fixed Value Code - 4.</para>
        /// </summary>
        public const decimal Travelling = 4;

        /// <summary>
        /// <para>Fixed Value Code - 5.</para>
        /// </summary>
        public const decimal Working = 5;

        /// <summary>
        /// <para>Fixed Value Code - 6.</para>
        /// </summary>
        public const decimal Completed = 6;
    }
}
