namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Default invoice method identifiers. DirectInvoice stands beside five By options, each with a
    /// distinct number and no code class.
    /// </summary>
    public enum CostingParameterDefaultInvoiceMethodEnums : ulong
    {
        DirectInvoice = 8946301616512143179,
        ByTotalCost = 2902523081529371367,
        ByEachLine = 13194949941895152487,
        ByCode = 16412195130458680083,
        ByType = 13451932255500933880,
        ByFramework = 5857541800023623737,
        Unknown = 16785132881343879304
    }
}
