/*
 * Transfer state codes with matching identifiers: Current is the empty code, Advanced is A and
 * Done is Y. FixedAssetsNominalTransferTransferred repeats the same codes and numbers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class CashbookNominalTransferTransferredCodes
    {
        public const string Current = "";
        public const string Advanced = "A";
        public const string Done = "Y";
    }

    public enum CashbookNominalTransferTransferredEnums : ulong
    {
        Current = 469069001275091490,
        Advanced = 12516815970427561371,
        Done = 12947751934947043833,
        Unknown = 16785132881343879304
    }
}
