/*
 * Lists the VAT type states as ulong constants, one per code letter with Unknown appended;
 * Unknown's value exceeds long.MaxValue.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public enum SalesAnalysisVatTypeCodeEnums : ulong
    {
        Sale = 2891349255154814450ul,
        BeyondScopeOfVAT = 15844304575658898729ul,
        SalesUnregisteredCustomer = 16706414463984037942ul,
        ReverseChargeSales = 11307775242564410308ul,
        Unknown = 16785132881343879304ul
    }
}
