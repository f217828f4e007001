/*
 * Lists the analysis type states; Invoice and CreditNote reuse the values of the transaction type
 * enum.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAnalysisTypeEnums : ulong
    {
        Invoice = 6345637896475471430ul,
        CreditNote = 12378605521087069353ul,
        Unknown = 16785132881343879304ul
    }
}
