/*
 * Pairs sub-assembly flag codes with ulong identifiers by shared member name. Fixed is the empty
 * code, and only the enum has Unknown.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class BOMWOrderLineSubAssemblyFlagCodes
    {
        public const string Expandable = "+";
        public const string Expanded = "-";
        public const string Fixed = "";
    }

    public enum BOMWOrderLineSubAssemblyFlagEnums : ulong
    {
        Expandable = 4110655460315287211,
        Expanded = 13286614890534598243,
        Fixed = 15336457157081323332,
        Unknown = 16785132881343879304
    }
}
