namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Only two codes; a blank or any other letter matches neither.
    /// </summary>
    public static class SOPOptionUpdateStockCodes
    {
        public const string DeliveryNote = "D";
        public const string Invoice = "I";
    }
}
