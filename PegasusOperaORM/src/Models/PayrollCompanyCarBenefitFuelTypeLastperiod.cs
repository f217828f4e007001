namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Last-period fuel type codes with identifiers, where OtherAll is A. Members, codes and
    /// numbers match the this-period fuel type pair exactly.
    /// </summary>
    public static class PayrollCompanyCarBenefitFuelTypeLastperiodCodes
    {
        public const string OtherAll = "A";
        public const string Diesel = "D";
        public const string Electric = "E";
        public const string Hybrid = "H";
    }

    public enum PayrollCompanyCarBenefitFuelTypeLastperiodEnums : ulong
    {
        OtherAll = 1066193780348668080,
        Diesel = 12785157863724402543,
        Electric = 455846124718213031,
        Hybrid = 3061733764727970811,
        Unknown = 16785132881343879304
    }
}
