namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// This-period fuel type codes and identifiers, identical to the last-period pair, so a code or
    /// number means the same in either.
    /// </summary>
    public static class PayrollCompanyCarBenefitFuelTypeThisPeriodCodes
    {
        public const string OtherAll = "A";
        public const string Diesel = "D";
        public const string Electric = "E";
        public const string Hybrid = "H";
    }

    public enum PayrollCompanyCarBenefitFuelTypeThisPeriodEnums : ulong
    {
        OtherAll = 1066193780348668080,
        Diesel = 12785157863724402543,
        Electric = 455846124718213031,
        Hybrid = 3061733764727970811,
        Unknown = 16785132881343879304
    }
}
