/*
 * Lists the nominal transfer type states; the seven members that share names with the transaction
 * type enum also share its values, and Payment is the one extra member.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesNominalTransferTypeEnums : ulong
    {
        Invoice = 6345637896475471430ul,
        CreditNote = 12378605521087069353ul,
        Adjust = 17188025230353160017ul,
        Receipt = 5338789697663915990ul,
        Discount = 15020710649218485520ul,
        Payment = 9407696265176961988ul,
        Refund = 14365612331297009782ul,
        BroughtForward = 3183010989057632200ul,
        Unknown = 16785132881343879304ul
    }
}
