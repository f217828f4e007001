/*
 * Lists the allocation type states as ulong constants; every value equals the same-named member of
 * the transaction type enum, so converting through the ulong value keeps the member name.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAllocationTypeEnums : ulong
    {
        Invoice = 6345637896475471430ul,
        CreditNote = 12378605521087069353ul,
        Adjust = 17188025230353160017ul,
        Receipt = 5338789697663915990ul,
        Discount = 15020710649218485520ul,
        Refund = 14365612331297009782ul,
        BroughtForward = 3183010989057632200ul,
        Unknown = 16785132881343879304ul
    }
}
