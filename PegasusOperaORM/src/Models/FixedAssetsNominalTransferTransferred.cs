namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Nominal transfer state codes and identifiers whose codes and numbers equal those of
    /// CashbookNominalTransferTransferred, with Current as the empty code.
    /// </summary>
    public static class FixedAssetsNominalTransferTransferredCodes
    {
        public const string Current = "";
        public const string Advanced = "A";
        public const string Done = "Y";
    }

    public enum FixedAssetsNominalTransferTransferredEnums : ulong
    {
        Current = 469069001275091490,
        Advanced = 12516815970427561371,
        Done = 12947751934947043833,
        Unknown = 16785132881343879304
    }
}
