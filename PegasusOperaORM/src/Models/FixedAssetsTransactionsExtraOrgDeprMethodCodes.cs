/*
 * Decimal constants naming depreciation method codes 0 through 5, matching
 * FixedAssetsTransactionsExtraDifDeprMethodCodes value for value.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  public static class FixedAssetsTransactionsExtraOrgDeprMethodCodes
  {
    /// <summary>
    /// Zero is default(decimal), so an unassigned decimal compares equal to NotSet.
    /// </summary>
    public const decimal NotSet = 0;
    public const decimal StraightLinePercentage = 1;
    public const decimal StraightLineAmount = 2;
    public const decimal ReducingBalance = 3;
    public const decimal ImmediateWriteDown = 4;
    public const decimal ManualPerPeriod = 5;
  }
}
