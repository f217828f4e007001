namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Requisition line order state identifiers. Ordered reuses the BOM work order Ordered number.
    /// </summary>
    public enum POPRequisitionLineOnOrderEnums : ulong
    {
        Progress = 4799543677912921414,
        Ordered = 9904350032840810534,
        PProgressed = 13854707472830285840,
        PurchaseOrdered = 8037592895294857830,
        Unknown = 16785132881343879304
    }
}
