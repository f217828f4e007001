namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Mobile order status identifiers with no code class: awaiting import or rejection, imported
    /// into a document, or rejected and not imported.
    /// </summary>
    public enum MobileOrderHeaderMobileOrderStatusEnums : ulong
    {
        AwaitingImportRejection = 5742823517009938828,
        HasBeenImportedIntoOpera3IeProgressedToADocument = 986185048078432868,
        HasBeenRejectedIeNotImported = 12794020630982647132,
        Unknown = 16785132881343879304
    }
}
