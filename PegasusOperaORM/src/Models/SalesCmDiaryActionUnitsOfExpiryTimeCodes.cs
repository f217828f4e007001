/*
 * Holds the expiry time unit codes: D, H and M for Days, Hours and Minutes, while Seconds is
 * listed first with its own constant.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SalesCmDiaryActionUnitsOfExpiryTimeCodes
    {
        public const string Seconds = "";
        public const string Days = "D";
        public const string Hours = "H";
        public const string Minutes = "M";
    }
}
