namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Three one-letter codes; a blank column matches none of them.
    /// </summary>
    public static class StockParameterBomIssueAllocCodes
    {
        public const string AllocateStockOnCreationWorksOrder = "A";
        public const string IssueStockToWIPOnCreationOfWorksOrder = "I";
        /// <summary>
        /// "O" stands for ordering stock on works order creation, not for a yes/no flag.
        /// </summary>
        public const string OrderOnCreationOfWorksOrder = "O";
    }
}
