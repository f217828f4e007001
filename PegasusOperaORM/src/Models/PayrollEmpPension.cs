/*
 * Named decimal codes for the numeric fields of an employee pension detail record: how the
 * employer, employee and AVC contributions are expressed, why contributions changed, and whether
 * contributions were held this or last period. Each static class groups the values for one field,
 * so code can compare against names rather than bare numbers.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    /// <summary>
    /// Holds codes 0 to 2; val and Val differ only in letter case, which C# treats as two separate
    /// names, so callers must match the case exactly.
    /// </summary>
    public static class PayrollEmpPensionDetailEmployerContValueOrPercCodes {
        public const decimal val = 0m;
        public const decimal Per = 1m;
        public const decimal Val = 2m;
    }

    public static class PayrollEmpPensionDetailEmployeeContValueOrPercCodes {
        public const decimal val = 0m;
        public const decimal Per = 1m;
        public const decimal Val = 2m;
    }

    public static class PayrollEmpPensionDetailEmployeeAvcValueOrPercCodes {
        public const decimal val = 0m;
        public const decimal Per = 1m;
        public const decimal Val = 2m;
    }

    /// <summary>
    /// The reason codes run from 0 to 11 without gaps, with 0 meaning not applicable.
    /// </summary>
    public static class PayrollEmpPensionDetailContributionReasonCodes {
        public const decimal NotApplicable = 0m;
        public const decimal LeftEmployee = 1m;
        public const decimal TemporaryAbsent = 2m;
        public const decimal OnFamilyLeave = 3m;
        public const decimal ChosenToStopContr = 4m;
        public const decimal InsufficientEarnings = 5m;
        public const decimal TransferToADifferentPaySrc = 6m;
        public const decimal ChangingTheirGroup = 7m;
        public const decimal ChangedGroup = 8m;
        public const decimal OptedOut = 9m;
        public const decimal ContrToBePaidForMoreThanOneEnrol = 10m;
        public const decimal EmployerDuties = 11m;
    }

    /// <summary>
    /// Yes and no are kept as decimal 0 and 1 rather than bool, matching the decimal type of every
    /// other code here.
    /// </summary>
    public static class PayrollEmpPensionDetailHoldOntoContLastperiodCodes {
        public const decimal No = 0m;
        public const decimal Yes = 1m;
    }

    public static class PayrollEmpPensionDetailHoldOntoContThisPeriodCodes {
        public const decimal No = 0m;
        public const decimal Yes = 1m;
    }
}
