namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Asset status codes and identifiers paired by member name: six codes, plus Unknown in the
    /// enum.
    /// </summary>
    public static class FixedAssetsAssetStatusCodes
    {
        public const string Disposed = "D";
        public const string FullyDepreciated = "F";
        public const string Live = "L";
        public const string New = "N";
        /// <summary>
        /// Renumbered (R) is a status here, while Renumber, with code M, is a transaction type in
        /// FixedAssetsTransactionTypeCodes.
        /// </summary>
        public const string Renumbered = "R";
        public const string Unallocated = "U";
    }

    public enum FixedAssetsAssetStatusEnums : ulong
    {
        Disposed = 14523763670399754679,
        FullyDepreciated = 17633293384787586746,
        Live = 13056132738620545685,
        New = 1880530058341761539,
        Renumbered = 17747022942086646075,
        Unallocated = 1690900778420923290,
        Unknown = 16785132881343879304
    }
}
