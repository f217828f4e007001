namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Cost code cost type identifiers whose members and numbers are identical to
    /// CostingBatchDetailCostTypeEnums. Converting between the two through the underlying ulong
    /// therefore keeps the same member, including Narrative and the revenue kinds.
    /// </summary>
    public enum CostingCostCodeCostTypeEnums : ulong
    {
        StockCost = 6512043606569206758,
        LabourCost = 12522669041164220214,
        Narrative = 13935892198763201292,
        DirectExpenseCost = 6117167551191411677,
        RechargeExpenseCost = 7317820165032322860,
        ContractorCost = 503719921943612008,
        OverheadCost = 12146037327893728358,
        InterimBillingRevenue = 18250990721442123164,
        FinalBillingRevenue = 14104784390262937960,
        RetentionRevenue = 16957215419636381586,
        WriteUpOff = 4316592029164261522,
        Unknown = 16785132881343879304
    }
}
