/*
 * Groups auto-enrolment code values into static classes of decimal constants, one class per coded
 * field, so callers can compare or assign decimal values by name instead of by bare numbers. The
 * classes hold no state and need no call order. Each last-period class has a this-period partner
 * with the same numbers, so a value from one period can be checked against either set.
 */
namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    public static class PayrollEmpAutoEnrolCategoryLastperiodCodes
    {
        /// <summary>
        /// Category codes run from 1 to 5 with no zero member, so a value of 0 matches none of
        /// these names.
        /// </summary>
        public const decimal None = 1;
        public const decimal EJ = 2;
        public const decimal NEJ = 3;
        public const decimal EW = 4;
        public const decimal NA = 5;
    }

    public static class PayrollEmpAutoEnrolCategoryThisPeriodCodes
    {
        /// <summary>
        /// These are the same numbers as the last-period category codes, so equal values give the
        /// same name in both periods.
        /// </summary>
        public const decimal None = 1;
        public const decimal EJ = 2;
        public const decimal NEJ = 3;
        public const decimal EW = 4;
        public const decimal NA = 5;
    }

    public static class PayrollEmpAutoEnrolStatusLastperiodCodes
    {
        /// <summary>
        /// Lowercase none (0) and None (1) are separate members because C# names are
        /// case-sensitive, so 0 and 1 match different names.
        /// </summary>
        public const decimal none = 0;
        public const decimal None = 1;
        public const decimal AutoEnrolled = 2;
        public const decimal Postponed = 3;
        public const decimal OptedIn = 4;
        public const decimal OptedOut = 5;
        public const decimal Joined = 6;
        public const decimal Ceased = 7;
        public const decimal AlreadyInQs = 8;
        public const decimal DbHybrid = 9;
        public const decimal NA = 10;
        public const decimal ImmedAssess = 11;
        public const decimal CyclAssess = 12;
        public const decimal ReEnrolled = 13;
    }

    public static class PayrollEmpAutoEnrolStatusThisPeriodCodes
    {
        /// <summary>
        /// These values match the last-period status codes member for member, running without gaps
        /// from 0 to 13.
        /// </summary>
        public const decimal none = 0;
        public const decimal None = 1;
        public const decimal AutoEnrolled = 2;
        public const decimal Postponed = 3;
        public const decimal OptedIn = 4;
        public const decimal OptedOut = 5;
        public const decimal Joined = 6;
        public const decimal Ceased = 7;
        public const decimal AlreadyInQs = 8;
        public const decimal DbHybrid = 9;
        public const decimal NA = 10;
        public const decimal ImmedAssess = 11;
        public const decimal CyclAssess = 12;
        public const decimal ReEnrolled = 13;
    }

    public static class PayrollEmpAutoEnrolPostponementTypeCodes
    {
        /// <summary>
        /// Postponement type codes start at 1, so 0 has no name here.
        /// </summary>
        public const decimal NA = 1;
        public const decimal Staging = 2;
        public const decimal Starter = 3;
        public const decimal EJ = 4;
    }

    public static class PayrollEmpAutoEnrolPostponeNoteTypeCodes
    {
        public const decimal NA = 1;
        public const decimal GenA = 2;
        public const decimal GenB = 3;
        public const decimal TailJh = 4;
        public const decimal TailEw = 5;
        public const decimal SingleNotice = 6;
    }

    public static class PayrollEmpAutoEnrolOptOutMethodCodes
    {
        /// <summary>
        /// Unlike the other classes, this one starts at 0, so a zero value maps to
        /// ApplySettingFromScheme.
        /// </summary>
        public const decimal ApplySettingFromScheme = 0;
        public const decimal OptedOutWithTheEmployer = 1;
        public const decimal OptedOutDirectlyWithPenProvider = 2;
    }

}
