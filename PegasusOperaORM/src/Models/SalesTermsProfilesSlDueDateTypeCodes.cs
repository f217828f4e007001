using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Pegasus.Opera3SE.Data.OperaORM.Core;
using Pegasus.Opera3SE.Data.OperaORM.Company.Context;
using Pegasus.Opera3SE.Data.OperaORM.Company.Models;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models
{
    /// <summary>
    /// Due-date type codes for sales terms profiles, held as decimals, presumably to match the
    /// stored column type. They are static readonly rather than const, so they cannot serve as
    /// switch case labels.
    /// </summary>
    public static class SalesTermsProfilesSlDueDateTypeCodes
    {
        /// <summary> Constant: Number of days after Invoice date </summary>
        public static readonly decimal NumberOfDaysAfterInvoiceDate = 1;
        /// <summary> Constant: Specific day of month after Invoice month </summary>
        public static readonly decimal SpecificDayOfMonthAfterInvoiceMonth = 2;
        /// <summary> Constant: Specific day of month + 1 after Invoice month</summary>
        public static readonly decimal SpecificDayOfMonthAnd1AfterInvoiceMonth = 3;
    }
}
