namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Work-in-progress transaction type identifiers, identical in members and numbers to
    /// CostingBatchDetailTranTypeEnums. Only the enum form exists, with no codes.
    /// </summary>
    public enum CostingWorkInProgresTransTypeEnums : ulong
    {
        BroughtForward = 3183010989057632200,
        Purchase = 5862956649763092086,
        Labour = 5193568036781132537,
        GeneralCost = 14251894779641204474,
        Invoice = 6345637896475471430,
        Commitment = 8509606957438425744,
        Unknown = 16785132881343879304
    }
}
