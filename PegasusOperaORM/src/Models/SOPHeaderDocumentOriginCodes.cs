/*
 * Gives names to the decimal codes 0 through 5 for a SOP header's document origin, so stored
 * values can be compared against named constants.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
  public static class SOPHeaderDocumentOriginCodes
  {
    public const decimal InvoicingSOP = 0M;
    public const decimal External = 1M;
    public const decimal JobCosting = 2M;
    public const decimal CRMWorksheets = 3M;
    public const decimal CRMContractPeriods = 4M;
    public const decimal SalesApp = 5M;
  }
}
