/*
 * Converts the payroll employee's stored code fields into typed enums and readable labels, and
 * adds a nested request object that records which fields a copy should include or leave out. Each
 * enum property reads its stored decimal or string column and maps the known codes to enum
 * members, falling back to Unknown. Its setter writes the matching code back. The DisplayText
 * properties map the same codes to label text and return an empty string for codes they do not
 * know. The copy request keeps the entity passed to its constructor and collects field lists
 * through chainable calls.
 */
#pragma warning restore IDE1006
#pragma warning disable CS8618
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using DelegateDecompiler;
using Pegasus.Opera3SE.Data.OperaORM.Core;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models;

#region WNAME / Payroll Employee Master File Rows ...

public partial class PayrollEmployee : CoreModelClass
{
    #region Conversion Properties

    [Computed]
    [NotMapped]
    [Display(Name = @"Wk1/Mth1 Type Prev. Emp.")]
    public PayrollEmployeeWk1Mth1TypePreviousEmpEnums Wk1Mth1TypePreviousEmpEnum
    {
        get
        {
            // Only exactly 0 and 1 are recognised. A stored 2 or 0.5 yields Unknown rather than an
            // error.
            if (Wk1Mth1TypePreviousEmp == decimal.Zero) return PayrollEmployeeWk1Mth1TypePreviousEmpEnums.W;
            if (Wk1Mth1TypePreviousEmp == decimal.One) return PayrollEmployeeWk1Mth1TypePreviousEmpEnums.M;

            return PayrollEmployeeWk1Mth1TypePreviousEmpEnums.Unknown;
        }
        set
        {
            // Unknown, or any other member not listed, matches no case, so the stored decimal
            // keeps its earlier value.
            switch (value)
            {
                case PayrollEmployeeWk1Mth1TypePreviousEmpEnums.W: Wk1Mth1TypePreviousEmp = decimal.Zero; break;
                case PayrollEmployeeWk1Mth1TypePreviousEmpEnums.M: Wk1Mth1TypePreviousEmp = decimal.One; break;
            }
        }
    }

    /// <summary>
    /// Returns single-letter labels that match the enum member names, and empty text for any other
    /// code.
    /// </summary>
    [Computed]
    [Display(Name = @"Wk1/Mth1 Type Prev. Emp.")]
    public virtual string Wk1Mth1TypePreviousEmpDisplayText
    {
        get
        {
            if (Wk1Mth1TypePreviousEmp == decimal.Zero) return @"W";
            if (Wk1Mth1TypePreviousEmp == decimal.One) return @"M";

            return "";
        }
    }

    [Computed]
    [NotMapped]
    [Display(Name = @"Late PAYE Reason")]
    public PayrollEmployeeLatePayeReasonEnums LatePayeReasonEnum
    {
        get
        {
            // Each check trims the stored string first, so a padded value such as "A  " still
            // matches. A blank or whitespace-only code means NotApplicable, and a letter outside A
            // to H gives Unknown.
            if (LatePayeReason.Trim() == "") return PayrollEmployeeLatePayeReasonEnums.NotApplicable;
            if (LatePayeReason.Trim() == "A") return PayrollEmployeeLatePayeReasonEnums.NotionalPaymentToExpat;
            if (LatePayeReason.Trim() == "B") return PayrollEmployeeLatePayeReasonEnums.NotionalPaymentSecurity;
            if (LatePayeReason.Trim() == "C") return PayrollEmployeeLatePayeReasonEnums.NotionalPaymentOther;
            if (LatePayeReason.Trim() == "D") return PayrollEmployeeLatePayeReasonEnums.PaymClass1NICButP11DP9DTax;
            if (LatePayeReason.Trim() == "E") return PayrollEmployeeLatePayeReasonEnums.NoReqForDedWorkSheet;
            if (LatePayeReason.Trim() == "F") return PayrollEmployeeLatePayeReasonEnums.ImpracticalToReportOnTheDay;
            if (LatePayeReason.Trim() == "G") return PayrollEmployeeLatePayeReasonEnums.ReasonableExcuse;
            if (LatePayeReason.Trim() == "H") return PayrollEmployeeLatePayeReasonEnums.CorrectionToEarlierSubmission;

            return PayrollEmployeeLatePayeReasonEnums.Unknown;
        }
        set
        {
            switch (value)
            {
                // NotApplicable writes an empty string, which the getter reads back as
                // NotApplicable. The same round trip holds for every listed member.
                case PayrollEmployeeLatePayeReasonEnums.NotApplicable: LatePayeReason = ""; break;
                case PayrollEmployeeLatePayeReasonEnums.NotionalPaymentToExpat: LatePayeReason = "A"; break;
                case PayrollEmployeeLatePayeReasonEnums.NotionalPaymentSecurity: LatePayeReason = "B"; break;
                case PayrollEmployeeLatePayeReasonEnums.NotionalPaymentOther: LatePayeReason = "C"; break;
                case PayrollEmployeeLatePayeReasonEnums.PaymClass1NICButP11DP9DTax: LatePayeReason = "D"; break;
                case PayrollEmployeeLatePayeReasonEnums.NoReqForDedWorkSheet: LatePayeReason = "E"; break;
                case PayrollEmployeeLatePayeReasonEnums.ImpracticalToReportOnTheDay: LatePayeReason = "F"; break;
                case PayrollEmployeeLatePayeReasonEnums.ReasonableExcuse: LatePayeReason = "G"; break;
                case PayrollEmployeeLatePayeReasonEnums.CorrectionToEarlierSubmission: LatePayeReason = "H"; break;
            }
        }
    }

    [Computed]
    [Display(Name = @"Late PAYE Reason")]
    public virtual string LatePayeReasonDisplayText
    {
        get
        {
            // Blank codes get the label "Not applicable" here, while unrecognised codes fall
            // through to empty text, so the two cases stay distinguishable.
            if (LatePayeReason.Trim() == "") return "Not applicable";
            if (LatePayeReason.Trim() == "A") return "Notional payment (to expat)";
            if (LatePayeReason.Trim() == "B") return "Notional payment (security)";
            if (LatePayeReason.Trim() == "C") return "Notional payment (other)";
            if (LatePayeReason.Trim() == "D") return "Paym Class 1 NIC but P11D/P9D tax";
            if (LatePayeReason.Trim() == "E") return "No req. for ded. work. sheet";
            if (LatePayeReason.Trim() == "F") return "Impractical to report on the day";
            if (LatePayeReason.Trim() == "G") return "Reasonable excuse";
            if (LatePayeReason.Trim() == "H") return "Correction to earlier submission";

            return "";
        }
    }

    [Computed]
    [NotMapped]
    [Display(Name = @"PSS retain indicator")]
    public PayrollEmployeePssRetainIndicatorEnums PssRetainIndicatorEnum
    {
        get
        {
            if (PssRetainIndicator == decimal.Zero) return PayrollEmployeePssRetainIndicatorEnums.RetainUntilCurrentYearEnd;
            if (PssRetainIndicator == decimal.One) return PayrollEmployeePssRetainIndicatorEnums.RetainPastYearEndForNoOfPeriodsInSetOptions;
            // The third state is stored as 2. The integer literal converts to decimal, so it
            // matches exactly like the Zero and One checks.
            if (PssRetainIndicator == 2) return PayrollEmployeePssRetainIndicatorEnums.RetainIndefinitely;

            return PayrollEmployeePssRetainIndicatorEnums.Unknown;
        }
        set
        {
            switch (value)
            {
                case PayrollEmployeePssRetainIndicatorEnums.RetainUntilCurrentYearEnd: PssRetainIndicator = decimal.Zero; break;
                case PayrollEmployeePssRetainIndicatorEnums.RetainPastYearEndForNoOfPeriodsInSetOptions: PssRetainIndicator = decimal.One; break;
                case PayrollEmployeePssRetainIndicatorEnums.RetainIndefinitely: PssRetainIndicator = 2; break;
            }
        }
    }

    [Computed]
    [Display(Name = @"PSS retain indicator")]
    public virtual string PssRetainIndicatorDisplayText
    {
        get
        {
            if (PssRetainIndicator == decimal.Zero) return "Retain until current Year End";
            if (PssRetainIndicator == decimal.One) return "Retain past Year End for no. of periods in Set Options";
            // As with the other codes, any value other than 0, 1 or 2 returns empty text rather
            // than a label.
            if (PssRetainIndicator == 2) return "Retain indefinitely";

            return "";
        }
    }
    #endregion
    #region Copy Model Record Request Facility

    public partial class PayrollEmployeeCopyRecordRequest
    {
        /// <summary>
        /// Both lists start empty. WithFields and ExceptFields each swap in a new list rather than
        /// adding to the current one.
        /// </summary>
        private List<Fields> IncludedFields { get; set; } = new();
        private List<Fields> ExcludedFields { get; set; } = new();
        private PayrollEmployee ParentEntity { get; set; }
        private PayrollEmployee TemplateSalesAccount { get; set; }

        /// <summary>
        /// Stores the entity the copy draws its values from; nothing is copied at construction.
        /// </summary>
        public PayrollEmployeeCopyRecordRequest(PayrollEmployee entity)
        {
            ParentEntity = entity;
        }

        /// <summary>
        /// The required first parameter guarantees at least one field. It is appended after the
        /// params array, so WithFields(a, b, c) yields the list b, c, a. A second call replaces the
        /// earlier list. Returning this allows chaining, for example with ExceptFields.
        /// </summary>
        public PayrollEmployeeCopyRecordRequest WithFields(Fields field, params Fields[] fields)
        {
            IncludedFields = fields.ToList();
            IncludedFields.Add(field);

            return this;
        }

        /// <summary>
        /// Works like WithFields but fills the exclusion list. Calling both methods keeps both
        /// lists, since this class only stores them.
        /// </summary>
        public PayrollEmployeeCopyRecordRequest ExceptFields(Fields field, params Fields[] fields)
        {
            ExcludedFields = fields.ToList();
            ExcludedFields.Add(field);

            return this;
        }
    }
    #endregion
}

#endregion
