/*
 * Named decimal codes for payroll attachment order fields: the order type, two reason fields and
 * the DEO type. Declaring them as decimal means comparisons against them use decimal values.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Order type codes run from 1 to 11, with no entry for zero.
    /// </summary>
    public static class PayrollEmpAttachOrderAttachOrderTypeCodes
    {
        public const decimal PriorityAEO = 1;
        public const decimal NonPriorityAEO = 2;
        public const decimal DEO = 3;
        public const decimal CCAEO = 4;
        public const decimal CTAEO = 5;
        public const decimal EA = 6;
        public const decimal CMA = 7;
        public const decimal AdminFee = 8;
        public const decimal MCF = 9;
        public const decimal DEATable = 10;
        public const decimal DEAFixed = 11;
    }

    /// <summary>
    /// Both casings of none exist with different values, none being 0 and None being 1, so a lookup
    /// by name must respect case.
    /// </summary>
    public static class PayrollEmpAttachOrderReason1Codes
    {
        public const decimal none = 0;
        public const decimal None = 1;
        public const decimal Left = 2;
        public const decimal SSP = 3;
        public const decimal SMP = 4;
        public const decimal SPP = 5;
        public const decimal ProtEarn = 6;
        public const decimal IncomeChange = 7;
        public const decimal Deceased = 8;
    }

    /// <summary>
    /// Holds exactly the same names and values as the first set of reason codes.
    /// </summary>
    public static class PayrollEmpAttachOrderReason2Codes
    {
        public const decimal none = 0;
        public const decimal None = 1;
        public const decimal Left = 2;
        public const decimal SSP = 3;
        public const decimal SMP = 4;
        public const decimal SPP = 5;
        public const decimal ProtEarn = 6;
        public const decimal IncomeChange = 7;
        public const decimal Deceased = 8;
    }

    /// <summary>
    /// nonDEO is 0; the other three codes run from 1 to 3.
    /// </summary>
    public static class PayrollEmpAttachOrderDeoTypeCodes
    {
        public const decimal nonDEO = 0;
        public const decimal DEO1993 = 1;
        public const decimal DEO2003 = 2;
        public const decimal DEO2012 = 3;
    }
}
