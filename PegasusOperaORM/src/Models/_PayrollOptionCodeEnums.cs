/*
 * Holds decimal constants naming the allowed values of code fields, one static class per field, so
 * callers can compare against names instead of raw numbers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;

// Code constants for the decimal-valued code fields on the PayrollOption entity.

public static class PayrollOptionDefaultP14FormCodes
{
    public const decimal None = 0;
    public const decimal QuasalixP60 = 2;
    public const decimal PegasusP60 = 4;
}

public static class PayrollOptionP32PayFrequencyCodes
{
    public const decimal None = 0;
    public const decimal Monthly = 1;
    public const decimal Quarterly = 2;
}

public static class PayrollOptionPensionProviderLinkCodes
{
    /// <summary>
    /// None is 1 here, not 0 as in the other two classes, so a stored zero matches no constant in
    /// this class.
    /// </summary>
    public const decimal None = 1;
    public const decimal Nest = 2;
    public const decimal Now = 3;
}
