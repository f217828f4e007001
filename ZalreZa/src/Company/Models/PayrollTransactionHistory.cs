/*
 * Maps each row of the whtran table to an Entity Framework Core entity keyed on the id column.
 * Each row holds, for one employee reference and one payment or deduction code, the values, units,
 * rate and balances for a tax year and payment period. Creation stamps and a display-text column
 * sit alongside these figures, and two navigation properties link the row to a PayrollEmployee and
 * a PayrollPaymentsDeductn.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Both the PrimaryKey attribute and the Key attribute point at RecordId, so the string here
    /// has to follow any rename of that property.
    /// </summary>
    [Table("whtran")]
    [PrimaryKey("RecordId")]
    public class PayrollTransactionHistory
    {
        
        [Column("id")]    
        [Key]    
        [Display(Name="RecordId")]
        public virtual int RecordId { get; set; }
        
        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }
        
        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }
        
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }
        
        [Column("w4_ref")]
        [Display(Name="EmployeeReference")]
        public virtual string EmployeeReference { get; set; }
        
        [Column("w4_trncde")]
        [Display(Name="PaymentDeductionCode")]
        public virtual string PaymentDeductionCode { get; set; }
        
        /// <summary>
        /// These figures are nullable decimals, so a row may carry no value at all; LINQ's Sum over
        /// decimal? skips nulls rather than treating them as zero.
        /// </summary>
        [Column("w4_permval")]
        [Display(Name="PermanentValue")]
        public virtual decimal? PermanentValue { get; set; }
        
        [Column("w4_tempval")]
        [Display(Name="TemporaryValue")]
        public virtual decimal? TemporaryValue { get; set; }
        
        [Column("w4_units")]
        [Display(Name="UnitsHours")]
        public virtual decimal? UnitsHours { get; set; }
        
        [Column("w4_rate")]
        [Display(Name="Rate")]
        public virtual decimal? Rate { get; set; }
        
        [Column("w4_payval")]
        [Display(Name="ThisPeriodPayValue")]
        public virtual decimal? ThisPeriodPayValue { get; set; }
        
        [Column("w4_baltd")]
        [Display(Name="BalanceToDate")]
        public virtual decimal? BalanceToDate { get; set; }
        
        /// <summary>
        /// Stored as its own column, not derived from BalanceToDate and ThisPeriodPayValue, so
        /// nothing in this class keeps the three figures consistent.
        /// </summary>
        [Column("w4_baltdtp")]
        [Display(Name="BalanceToDatePlusThisPeriod")]
        public virtual decimal? BalanceToDatePlusThisPeriod { get; set; }
        
        [Column("w4_perprm")]
        [Display(Name="PercentageIndicator")]
        public virtual string PercentageIndicator { get; set; }
        
        [Column("w4_pertmp")]
        [Display(Name="ZeroiseThisPeriodIndicator")]
        public virtual string ZeroiseThisPeriodIndicator { get; set; }
        
        [Column("w4_group")]
        [Display(Name="PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }
        
        [Column("w4_project")]
        [Display(Name="NominalProjectCode")]
        public virtual string NominalProjectCode { get; set; }
        
        [Column("w4_job")]
        [Display(Name="NominalDepartmentCode")]
        public virtual string NominalDepartmentCode { get; set; }
        
        /// <summary>
        /// Tax year and period are strings, so ordering on them is by text: a period of "10" sorts
        /// before "9" unless the values are zero-padded.
        /// </summary>
        [Column("w4_taxyear")]
        [Display(Name="TaxYear")]
        public virtual string TaxYear { get; set; }
        
        [Column("w4_payprd")]
        [Display(Name="PaymentPeriod")]
        public virtual string PaymentPeriod { get; set; }
        
        [Column("w4_paydte")]
        [Display(Name="ActualPaymentDate")]
        public virtual DateTime? ActualPaymentDate { get; set; }
        
        [Column("w4_payfrq")]
        [Display(Name="PaymentFrequency")]
        public virtual string PaymentFrequency { get; set; }
        
        /// <summary>
        /// Mapped like any other column, so the database must expose a column with exactly this
        /// name, and Entity Framework will also write it on inserts and updates unless the model
        /// marks it otherwise.
        /// </summary>
        [Column("_Calculation_enumdisplay_whtran_PaymentFrequencyDisplayText")]
        [Display(Name="PaymentFrequencyDisplayText")]
        public virtual string PaymentFrequencyDisplayText { get; set; }
        
        /// <summary>
        /// Creation date and time sit in separate columns with the time held as text, so building
        /// one DateTime from them needs parsing.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name="CreationDate")]
        public virtual DateTime? CreationDate { get; set; }
        
        [Column("sq_crtime")]
        [Display(Name="CreationTime")]
        public virtual string CreationTime { get; set; }
        
        [Column("sq_cruser")]
        [Display(Name="CreationUser")]
        public virtual string CreationUser { get; set; }
        
        [Column("pwxid")]
        [Display(Name="PwxUniqueId")]
        public virtual string PwxUniqueId { get; set; }
        
  
        /// <summary>
        /// No foreign-key property or attribute is declared for either navigation, so how each one
        /// joins is set by relationship configuration or EF Core's shadow-key conventions; virtual
        /// lets lazy-loading proxies override them when enabled.
        /// </summary>
        public virtual PayrollEmployee Employee { get; set; }
        public virtual PayrollPaymentsDeductn PaymentDeduction { get; set; }
    }
}
