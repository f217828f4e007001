namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// A blank code means NotSet; "I" is Inserted, kept apart from "A" Added.
    /// </summary>
    public static class StockPriceDetailStatusCodes
    {
        public const string NotSet = "";
        public const string Added = "A";
        public const string Edited = "E";
        public const string Inserted = "I";
    }
}
