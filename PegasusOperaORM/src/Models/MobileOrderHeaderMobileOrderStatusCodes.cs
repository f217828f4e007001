/*
 * Named decimal constants for the numeric status codes of a mobile order header.
 */
#region using


#endregion using

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class MobileOrderHeaderMobileOrderStatusCodes
    {
        /// <summary>
        /// Decimal 2.0000 compares equal to 2m.
        /// </summary>
        public const decimal AwaitingImportRejection = (decimal)2.0000;
        public const decimal HasBeenImportedIntoOpera3IeProgressedToADocument = (decimal)3.0000;
        public const decimal HasBeenRejectedIeNotImported = (decimal)4.0000;
    }
}
