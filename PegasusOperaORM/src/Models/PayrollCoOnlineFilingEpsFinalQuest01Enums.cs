namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Yes and No identifiers, numbered the same as the management report yes/no enums.
    /// </summary>
    public enum PayrollCoOnlineFilingEpsFinalQuest01Enums : ulong
    {
        No = 2701572388682988986,
        Yes = 5362362551862610835,
        Unknown = 16785132881343879304
    }
}
