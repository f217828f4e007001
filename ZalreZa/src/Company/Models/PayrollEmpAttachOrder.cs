using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics.CodeAnalysis;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Attachment of Earnings Order For Employee
    /// </summary>
    [Table("weaos")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollEmpAttachOrder
    {
        /// <summary>
        /// Record Id
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Created
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Changed
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Record status
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Employee Reference
        /// </summary>
        [Column("wao_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Payroll Group
        /// </summary>
        [Column("wao_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }

        /// <summary>
        /// Attachment Of Earnings Type
        /// </summary>
        [Column("wao_type")]
        [Display(Name = "AttachOrderType")]
        public virtual decimal? AttachOrderType { get; set; }

        /// <summary>
        /// Attach Order Type Display Text
        /// </summary>
        [Column("_Calculation_enumdisplay_weaos_AttachOrderTypeDisplayText")]
        [Display(Name = "AttachOrderTypeDisplayText")]
        public virtual string AttachOrderTypeDisplayText { get; set; }

        /// <summary>
        /// Order Priority
        /// </summary>
        [Column("wao_prioty")]
        [Display(Name = "OrderPriority")]
        public virtual decimal? OrderPriority { get; set; }

        /// <summary>
        /// Normal Earnings Rate
        /// </summary>
        [Column("wao_normrt")]
        [Display(Name = "NormalRate")]
        public virtual decimal? NormalRate { get; set; }

        /// <summary>
        /// Maximum Protected Earnings
        /// </summary>
        [Column("wao_proter")]
        [Display(Name = "ProtectedEarnings")]
        public virtual decimal? ProtectedEarnings { get; set; }

        /// <summary>
        /// Maximum Protected Earnings as % flag
        /// </summary>
        [Column("wao_proepr")]
        [Display(Name = "ProtectEarningsPercentIndicator")]
        public virtual bool? ProtectEarningsPercentIndicator { get; set; }

        /// <summary>
        /// Total To Be Paid
        /// </summary>
        [Column("wao_tottbp")]
        [Display(Name = "TotalToBePaid")]
        public virtual decimal? TotalToBePaid { get; set; }

        /// <summary>
        /// Date Issued
        /// </summary>
        [Column("wao_issudt")]
        [Display(Name = "DateIssued")]
        public virtual DateTime? DateIssued { get; set; }

        /// <summary>
        /// Order Reference
        /// </summary>
        [Column("wao_ordref")]
        [Display(Name = "OrderReference")]
        public virtual string OrderReference { get; set; }

        /// <summary>
        /// Deduct Admin Fee Flag
        /// </summary>
        [Column("wao_dedadm")]
        [Display(Name = "DeductAdminFeeIndicator")]
        public virtual bool? DeductAdminFeeIndicator { get; set; }

        /// <summary>
        /// Carry Forward Deduction To Date
        /// </summary>
        [Column("wao_tcfded")]
        [Display(Name = "CfwdDeductionToDate")]
        public virtual decimal? CfwdDeductionToDate { get; set; }

        /// <summary>
        /// CFwd Protected Earnings To Date
        /// </summary>
        [Column("wao_tcfprt")]
        [Display(Name = "CfwdProtectEarningsToDate")]
        public virtual decimal? CfwdProtectEarningsToDate { get; set; }

        /// <summary>
        /// Total Deducted To Date
        /// </summary>
        [Column("wao_ttotd")]
        [Display(Name = "TotalDeductedToDate")]
        public virtual decimal? TotalDeductedToDate { get; set; }

        /// <summary>
        /// Admin Fee Charge To Date
        /// </summary>
        [Column("wao_tadmf")]
        [Display(Name = "AdminFeeChargedToDate")]
        public virtual decimal? AdminFeeChargedToDate { get; set; }

        /// <summary>
        /// Completed To Date Flag
        /// </summary>
        [Column("wao_tcmpl")]
        [Display(Name = "OrderCompletedToDateIndicator")]
        public virtual bool? OrderCompletedToDateIndicator { get; set; }

        /// <summary>
        /// CFwd Deduction To Date This Period
        /// </summary>
        [Column("wao_lcfded")]
        [Display(Name = "CfwdDeductionToDateThisPeriod")]
        public virtual decimal? CfwdDeductionToDateThisPeriod { get; set; }

        /// <summary>
        /// CFwd Protect Earnings To Date This Period
        /// </summary>
        [Column("wao_lcfprt")]
        [Display(Name = "CfwdProtectEarningsToDateThisPeriod")]
        public virtual decimal? CfwdProtectEarningsToDateThisPeriod { get; set; }

        /// <summary>
        /// Total Deducted To Date This Period
        /// </summary>
        [Column("wao_ltotd")]
        [Display(Name = "TotalDeductedToDateThisPeriod")]
        public virtual decimal? TotalDeductedToDateThisPeriod { get; set; }

        /// <summary>
        /// Admin Fee Charged To Date This Period
        /// </summary>
        [Column("wao_ladmf")]
        [Display(Name = "AdminFeeChargedToDateThisPeriod")]
        public virtual decimal? AdminFeeChargedToDateThisPeriod { get; set; }

        /// <summary>
        /// Attachable Earnings This Period
        /// </summary>
        [Column("wao_latetp")]
        [Display(Name = "AttachableEarningsThisPeriod")]
        public virtual decimal? AttachableEarningsThisPeriod { get; set; }

        /// <summary>
        /// Completed This Period Flag
        /// </summary>
        [Column("wao_lcmpl")]
        [Display(Name = "OrderCompletedToDateThisPeriodIndicator")]
        public virtual bool? OrderCompletedToDateThisPeriodIndicator { get; set; }

        /// <summary>
        /// Memo
        /// </summary>
        [Column("wao_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Creation Date
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// Creation Time
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }

        /// <summary>
        /// Creation User
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }

        /// <summary>
        /// Amend Date
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }

        /// <summary>
        /// Amend Time
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }

        /// <summary>
        /// Amend User
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }

        /// <summary>
        /// Date Completed
        /// </summary>
        [Column("wao_cmpldt")]
        [Display(Name = "DateCompleted")]
        public virtual DateTime? DateCompleted { get; set; }

        /// <summary>
        /// Automatically Completed
        /// </summary>
        [Column("wao_autocm")]
        [Display(Name = "AutoCompleted")]
        public virtual bool? AutoCompleted { get; set; }

        /// <summary>
        /// Post 2003 Scheme?
        /// </summary>
        [Column("wao_psm03")]
        [Display(Name = "PostMarch2003Scheme")]
        public virtual bool? PostMarch2003Scheme { get; set; }

        /// <summary>
        /// Reason 1
        /// </summary>
        [Column("wao_rsn1")]
        [Display(Name = "Reason1")]
        public virtual decimal? Reason1 { get; set; }

        /// <summary>
        /// Reason 1 Display Text
        /// </summary>
        [Column("_Calculation_enumdisplay_weaos_Reason1DisplayText")]
        [Display(Name = "Reason1DisplayText")]
        public virtual string Reason1DisplayText { get; set; }

        /// <summary>
        /// Reason 2
        /// </summary>
        [Column("wao_rsn2")]
        [Display(Name = "Reason2")]
        public virtual decimal? Reason2 { get; set; }

        /// <summary>
        /// Reason 2 Display Text
        /// </summary>
        [Column("_Calculation_enumdisplay_weaos_Reason2DisplayText")]
        [Display(Name = "Reason2DisplayText")]
        public virtual string Reason2DisplayText { get; set; }

        /// <summary>
        /// Override Reason 1
        /// </summary>
        [Column("wao_ovrsn1")]
        [Display(Name = "OverrideReason1")]
        public virtual bool? OverrideReason1 { get; set; }

        /// <summary>
        /// Override Reason 2
        /// </summary>
        [Column("wao_ovrsn2")]
        [Display(Name = "OverrideReason2")]
        public virtual bool? OverrideReason2 { get; set; }

        /// <summary>
        /// Deo Type
        /// </summary>
        [Column("wao_deotyp")]
        [Display(Name = "DeoType")]
        public virtual decimal? DeoType { get; set; }

        /// <summary>
        /// Deo Type Display Text
        /// </summary>
        [Column("_Calculation_enumdisplay_weaos_DeoTypeDisplayText")]
        [Display(Name = "DeoTypeDisplayText")]
        public virtual string DeoTypeDisplayText { get; set; }

        /// <summary>
        /// Apply Higher Rate
        /// </summary>
        [Column("wao_highrt")]
        [Display(Name = "ApplyHigherRate")]
        public virtual bool? ApplyHigherRate { get; set; }

        /// <summary>
        /// Welsh CTA EO
        /// </summary>
        [Column("wao_ctatyp")]
        [Display(Name = "WelshCtaeo")]
        public virtual bool? WelshCtaeo { get; set; }

        /// <summary>
        /// Navigation to the payroll option record. No attribute here names its key columns, so the
        /// join must be set up in the model configuration. If it is not, EF Core adds a shadow
        /// foreign key by convention rather than joining on PayrollGroupCode. The property is
        /// virtual so lazy-loading proxies can override it. Without proxies it stays null unless
        /// the query includes it, for example through an OData $expand.
        /// </summary>
        public virtual PayrollOption PayrollOption { get; set; }

        /// <summary>
        /// Navigation to the owning employee. As with PayrollOption, nothing here ties it to
        /// EmployeeReference, so the key mapping depends on the model configuration. Code that
        /// reads Employee must allow for null when the relation was not loaded.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }
    }
}
