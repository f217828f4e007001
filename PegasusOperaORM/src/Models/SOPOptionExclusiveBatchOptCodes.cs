/*
 * Holds the exclusive batch option codes, where No is "N" and Yes is "Y".
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class SOPOptionExclusiveBatchOptCodes
    {
        public const string no = "";
        public const string No = "N";
        public const string Yes = "Y";
    }
}
