/*
 * Defines work order status codes and ulong identifiers paired by member name. NotSet is the empty
 * code.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class BOMWorkOrderStatusCodes
    {
        public const string NotSet = "";
        public const string Allocated = "A";
        public const string Completed = "C";
        public const string Ordered = "O";
        public const string WIP = "W";
    }

    public enum BOMWorkOrderStatusEnums : ulong
    {
        NotSet = 13197580836323914746,
        Allocated = 10501132388654383619,
        /// <summary>
        /// Completed shares its number with CRMActivityCallStatusEnums.Completed. Unknown's number
        /// is the same in every enum in these files.
        /// </summary>
        Completed = 3186745226787080711,
        Ordered = 9904350032840810534,
        WIP = 18389898145375973984,
        Unknown = 16785132881343879304
    }
}
