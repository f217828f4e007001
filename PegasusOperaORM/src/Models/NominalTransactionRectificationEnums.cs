namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Rectification state identifiers for nominal transactions. Standard and the four other states
    /// each have their own number.
    /// </summary>
    public enum NominalTransactionRectificationEnums : ulong
    {
        Standard = 8467614966659837419,
        Rectified = 6393711462569243970,
        Reversal = 13743142485161265186,
        Reposting = 5425782118294312260,
        Reanalysed = 18170153042545083505,
        Unknown = 16785132881343879304
    }
}
