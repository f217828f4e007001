/*
 * Maps one row of the wp32tr table to an Entity Framework entity holding payroll P32 figures for a
 * company, tax year and period: decimal amounts with Range limits, text codes, nullable dates and
 * audit stamps. The context-aware constructor stores the context, then can fill string defaults,
 * stamp the record dates and assign a fresh id. RecordStatusType, PostingTypeEnum and
 * PostingTypeDisplayText are unmapped views that translate the stored status and posting codes.
 * CopyRecord returns a nested request that copies selected values, filtered through the Fields
 * enum, from this entity into another entity or into a new one made through the context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;
using System.Linq;

namespace Pegasus.Opera3SE.Data.OperaORM.Company.Models {
    using System = global::System;
    using Pegasus.Opera3SE.Data.OperaORM.Core;
    using Pegasus.Opera3SE.Data.OperaORM.Company.Context;

    /// <summary>
    /// The underscore-prefixed properties below are unmapped and marked as compile errors through
    /// Obsolete. They keep the raw column names from being used in place of the named properties.
    /// </summary>
    [Table("wp32tr")]
    public class PayrollP32Transaction : CoreModelClass {

        /// <summary>
        /// Must match the Table attribute and GetDatabaseTableName. All three repeat the same name,
        /// so change them together.
        /// </summary>
        public override String GetTableName() {
            // As an override of the base member, this answers calls made through a CoreModelClass
            // reference, so code holding only the base type gets this table name without knowing
            // the concrete class.
            return "wp32tr";
        }

        /// <summary>
        /// Static counterpart of GetTableName for callers that have no instance at hand. It returns
        /// the same literal, so no entity has to be built just to learn the table name.
        /// </summary>
        public static string GetDatabaseTableName() {
            return "wp32tr";
        }

        /// <summary>
        /// Leaves every property at its type default: null strings, 0 decimals, null nullable
        /// dates, DateTime.MinValue for the two record dates and 0 for RecordStatus, which
        /// RecordStatusType reads as UnknownType. Entity Framework builds entities through a
        /// parameterless constructor when it reads rows, and the three-argument constructor chains
        /// here first.
        /// </summary>
        public PayrollP32Transaction()
            : base() {
        }

        /// <summary>
        /// parentContext is stored before defaults and the id are set, so SetDefaultValues and
        /// SetNewRecordId can use context-dependent helpers such as Now and NewId.
        /// </summary>
        public PayrollP32Transaction(Context.CompanyDatabase parentContext, Boolean setDefaultValues, Boolean setRecordNewId)
            : this() {
            this.ParentContext = parentContext;
            // Without setDefaultValues, the strings stay null and RecordStatus stays 0, which
            // RecordStatusType reports as UnknownType.
            if (setDefaultValues) {
                // When both flags are true, defaults run before the id step. The two steps write
                // different properties, so swapping their order would not change which values end
                // up set.
                this.SetDefaultValues();
            }

            // The flags are independent. With setDefaultValues false and setRecordNewId true, the
            // row gets an id but keeps null strings, record dates at DateTime.MinValue and
            // RecordStatus 0.
            if (setRecordNewId) {
                this.SetNewRecordId();
            }
        }

        /// <summary>
        /// Only the string columns are given empty strings. Decimals keep 0 and the nullable dates
        /// (CreationDate, AmendmentDate, P32PaymentDate, CalculationPaymentDate) stay null.
        /// </summary>
        public void SetDefaultValues() {
            // Blank strings instead of null let comparisons and concatenation work on a fresh row.
            // With PostingType at "", PostingTypeEnum reads Unknown and PostingTypeDisplayText
            // returns an empty string.
            this.CompanyCode = "";
            this.TaxYear = "";
            this.PostingType = "";
            this.PayrollGroupCode = "";
            this.Description = "";
            this.Memo = "";
            // The sq_ creation stamp stays partial here. CreationTime and CreationUser become
            // blank text while CreationDate remains null, and none of the three is filled from Now
            // or the context.
            this.CreationTime = "";
            this.CreationUser = "";
            this.GroupName = "";
            this.PayFrequency = "";
            // Same pattern for the amendment stamp: AmendmentTime and AmendmentUser become blank
            // and AmendmentDate stays null until other code sets them.
            this.AmendmentTime = "";
            this.AmendmentUser = "";
            // Both stamps call Now separately, so they can differ by a tick. They are set here
            // because the two date columns are marked required.
            this.RecordCreationDate = this.Now();
            this.RecordLastModifiedDate = this.Now();
            // 1 is the Active code in RecordStatusType, so a defaulted record reads as Active.
            this.RecordStatus = (Int16) 1;
        }

        /// <summary>
        /// Replaces any existing RecordId. Calling this on a loaded row gives it a new identity.
        /// </summary>
        public void SetNewRecordId() {
            // RecordId is not declared in this class, so it is inherited. Into never writes
            // RecordId, so a copy target keeps whatever id it already had.
            this.RecordId = this.NewId();
        }

        /// <summary>
        /// Nothing is copied until Into or AsPayrollP32Transaction is called on the returned
        /// request. The request holds this entity, not a snapshot of it, so changes made before
        /// that call are included in the copy.
        /// </summary>
        public PayrollP32TransactionCopyRecordRequest CopyRecord() {
            // Return an object that we can use to work out which fields to copy and which to not copy
            return new PayrollP32TransactionCopyRecordRequest(this);
        }



        // w3_comp
        [Column("w3_comp")]
        [Display(Name="Company Code")]
        public virtual String CompanyCode { get; set; }

        // w3_comp
        [NotMapped]
        [Obsolete("Use property 'CompanyCode' instead.", true)]
        public virtual String _w3_comp { get; set; }


        // w3_year
        [Column("w3_year")]
        [Display(Name="Tax Year")]
        public virtual String TaxYear { get; set; }

        // w3_year
        [NotMapped]
        [Obsolete("Use property 'TaxYear' instead.", true)]
        public virtual String _w3_year { get; set; }


        // w3_week
        [Column("w3_week")]
        [Display(Name="Week")]
        [Range(typeof(Decimal),"-9","99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Week { get; set; }

        // w3_week
        [NotMapped]
        [Obsolete("Use property 'Week' instead.", true)]
        public virtual Decimal _w3_week { get; set; }


        // w3_month
        [Column("w3_month")]
        [Display(Name="Month")]
        [Range(typeof(Decimal),"-9","99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Month { get; set; }

        // w3_month
        [NotMapped]
        [Obsolete("Use property 'Month' instead.", true)]
        public virtual Decimal _w3_month { get; set; }


        // w3_period
        [Column("w3_period")]
        [Display(Name="Pay Period")]
        [Range(typeof(Decimal),"-9","99", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PayPeriod { get; set; }

        // w3_period
        [NotMapped]
        [Obsolete("Use property 'PayPeriod' instead.", true)]
        public virtual Decimal _w3_period { get; set; }


        // w3_type
        [Column("w3_type")]
        [Display(Name="Posting Type")]
        public virtual String PostingType { get; set; }

        // w3_type
        [NotMapped]
        [Obsolete("Use property 'PostingType' instead.", true)]
        public virtual String _w3_type { get; set; }


        // w3_group
        [Column("w3_group")]
        [Display(Name="Group")]
        public virtual String PayrollGroupCode { get; set; }

        // w3_group
        [NotMapped]
        [Obsolete("Use property 'PayrollGroupCode' instead.", true)]
        public virtual String _w3_group { get; set; }


        // w3_grtax
        [Column("w3_grtax")]
        [Display(Name="Income Tax")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal IncomeTax { get; set; }

        // w3_grtax
        [NotMapped]
        [Obsolete("Use property 'IncomeTax' instead.", true)]
        public virtual Decimal _w3_grtax { get; set; }


        // w3_stlnded
        [Column("w3_stlnded")]
        [Display(Name="Student Loan Deductions")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal StudentLoanDeductions { get; set; }

        // w3_stlnded
        [NotMapped]
        [Obsolete("Use property 'StudentLoanDeductions' instead.", true)]
        public virtual Decimal _w3_stlnded { get; set; }


        // w3_txcrpd
        [Column("w3_txcrpd")]
        [Display(Name="Tax Credits Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal TaxCreditsPaid { get; set; }

        // w3_txcrpd
        [NotMapped]
        [Obsolete("Use property 'TaxCreditsPaid' instead.", true)]
        public virtual Decimal _w3_txcrpd { get; set; }


        // w3_nttax
        [Column("w3_nttax")]
        [Display(Name="Net Tax")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NetTax { get; set; }

        // w3_nttax
        [NotMapped]
        [Obsolete("Use property 'NetTax' instead.", true)]
        public virtual Decimal _w3_nttax { get; set; }


        // w3_grnic
        [Column("w3_grnic")]
        [Display(Name="Gross NICs")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal GrossNics { get; set; }

        // w3_grnic
        [NotMapped]
        [Obsolete("Use property 'GrossNics' instead.", true)]
        public virtual Decimal _w3_grnic { get; set; }


        // w3_ssprec
        [Column("w3_ssprec")]
        [Display(Name="SSP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SspRecovered { get; set; }

        // w3_ssprec
        [NotMapped]
        [Obsolete("Use property 'SspRecovered' instead.", true)]
        public virtual Decimal _w3_ssprec { get; set; }


        // w3_smprec
        [Column("w3_smprec")]
        [Display(Name="SMP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpRecovered { get; set; }

        // w3_smprec
        [NotMapped]
        [Obsolete("Use property 'SmpRecovered' instead.", true)]
        public virtual Decimal _w3_smprec { get; set; }


        // w3_spprec
        [Column("w3_spprec")]
        [Display(Name="SPP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SppRecovered { get; set; }

        // w3_spprec
        [NotMapped]
        [Obsolete("Use property 'SppRecovered' instead.", true)]
        public virtual Decimal _w3_spprec { get; set; }


        // w3_saprec
        [Column("w3_saprec")]
        [Display(Name="SAP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SapRecovered { get; set; }

        // w3_saprec
        [NotMapped]
        [Obsolete("Use property 'SapRecovered' instead.", true)]
        public virtual Decimal _w3_saprec { get; set; }


        // w3_nichol
        [Column("w3_nichol")]
        [Display(Name="NIC Holiday Claimed")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NicHolidayClaimed { get; set; }

        // w3_nichol
        [NotMapped]
        [Obsolete("Use property 'NicHolidayClaimed' instead.", true)]
        public virtual Decimal _w3_nichol { get; set; }


        // w3_nicded
        [Column("w3_nicded")]
        [Display(Name="Deductions from NICs")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal DeductionsFromNics { get; set; }

        // w3_nicded
        [NotMapped]
        [Obsolete("Use property 'DeductionsFromNics' instead.", true)]
        public virtual Decimal _w3_nicded { get; set; }


        // w3_netnic
        [Column("w3_netnic")]
        [Display(Name="Net NIC")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal NetNic { get; set; }

        // w3_netnic
        [NotMapped]
        [Obsolete("Use property 'NetNic' instead.", true)]
        public virtual Decimal _w3_netnic { get; set; }


        // w3_amount
        [Column("w3_amount")]
        [Display(Name="Amount Due")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal AmountDue { get; set; }

        // w3_amount
        [NotMapped]
        [Obsolete("Use property 'AmountDue' instead.", true)]
        public virtual Decimal _w3_amount { get; set; }


        // w3_dtepaid
        [Column("w3_dtepaid")]
        [Display(Name="P32 Payment Date")]
        public virtual DateTime? P32PaymentDate { get; set; }

        // w3_dtepaid
        [NotMapped]
        [Obsolete("Use property 'P32PaymentDate' instead.", true)]
        public virtual DateTime? _w3_dtepaid { get; set; }


        // w3_ssppd
        [Column("w3_ssppd")]
        [Display(Name="SSP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SspPaid { get; set; }

        // w3_ssppd
        [NotMapped]
        [Obsolete("Use property 'SspPaid' instead.", true)]
        public virtual Decimal _w3_ssppd { get; set; }


        // w3_smppd
        [Column("w3_smppd")]
        [Display(Name="SMP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpPaid { get; set; }

        // w3_smppd
        [NotMapped]
        [Obsolete("Use property 'SmpPaid' instead.", true)]
        public virtual Decimal _w3_smppd { get; set; }


        // w3_spppd
        [Column("w3_spppd")]
        [Display(Name="SPP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SppPaid { get; set; }

        // w3_spppd
        [NotMapped]
        [Obsolete("Use property 'SppPaid' instead.", true)]
        public virtual Decimal _w3_spppd { get; set; }


        // w3_sappd
        [Column("w3_sappd")]
        [Display(Name="SAP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SapPaid { get; set; }

        // w3_sappd
        [NotMapped]
        [Obsolete("Use property 'SapPaid' instead.", true)]
        public virtual Decimal _w3_sappd { get; set; }


        // w3_smpcomp
        [Column("w3_smpcomp")]
        [Display(Name="SMP NIC Compensation")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpNicCompensation { get; set; }

        // w3_smpcomp
        [NotMapped]
        [Obsolete("Use property 'SmpNicCompensation' instead.", true)]
        public virtual Decimal _w3_smpcomp { get; set; }


        // w3_sppcomp
        [Column("w3_sppcomp")]
        [Display(Name="SPP NIC Compensation")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SppNicCompensation { get; set; }

        // w3_sppcomp
        [NotMapped]
        [Obsolete("Use property 'SppNicCompensation' instead.", true)]
        public virtual Decimal _w3_sppcomp { get; set; }


        // w3_sapcomp
        [Column("w3_sapcomp")]
        [Display(Name="SAP NIC Compensation")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SapNicCompensation { get; set; }

        // w3_sapcomp
        [NotMapped]
        [Obsolete("Use property 'SapNicCompensation' instead.", true)]
        public virtual Decimal _w3_sapcomp { get; set; }


        // w3_desc
        [Column("w3_desc")]
        [Display(Name="Description")]
        public virtual String Description { get; set; }

        // w3_desc
        [NotMapped]
        [Obsolete("Use property 'Description' instead.", true)]
        public virtual String _w3_desc { get; set; }


        // w3_memo
        [Column("w3_memo")]
        [Display(Name="Memo")]
        public virtual String Memo { get; set; }

        // w3_memo
        [NotMapped]
        [Obsolete("Use property 'Memo' instead.", true)]
        public virtual String _w3_memo { get; set; }


        // sq_crdate
        [Column("sq_crdate")]
        [Display(Name="Creation Date")]
        public virtual DateTime? CreationDate { get; set; }

        // sq_crdate
        [NotMapped]
        [Obsolete("Use property 'CreationDate' instead.", true)]
        public virtual DateTime? _sq_crdate { get; set; }


        // sq_crtime
        [Column("sq_crtime")]
        [Display(Name="Creation Time")]
        public virtual String CreationTime { get; set; }

        // sq_crtime
        [NotMapped]
        [Obsolete("Use property 'CreationTime' instead.", true)]
        public virtual String _sq_crtime { get; set; }


        // sq_cruser
        [Column("sq_cruser")]
        [Display(Name="Creation User")]
        public virtual String CreationUser { get; set; }

        // sq_cruser
        [NotMapped]
        [Obsolete("Use property 'CreationUser' instead.", true)]
        public virtual String _sq_cruser { get; set; }


        // w3_paydate
        [Column("w3_paydate")]
        [Display(Name="Calculation Payment Date")]
        public virtual DateTime? CalculationPaymentDate { get; set; }

        // w3_paydate
        [NotMapped]
        [Obsolete("Use property 'CalculationPaymentDate' instead.", true)]
        public virtual DateTime? _w3_paydate { get; set; }


        // w3_grpname
        [Column("w3_grpname")]
        [Display(Name="Group name")]
        public virtual String GroupName { get; set; }

        // w3_grpname
        [NotMapped]
        [Obsolete("Use property 'GroupName' instead.", true)]
        public virtual String _w3_grpname { get; set; }


        // w3_payfreq
        [Column("w3_payfreq")]
        [Display(Name="Pay Frequency")]
        public virtual String PayFrequency { get; set; }

        // w3_payfreq
        [NotMapped]
        [Obsolete("Use property 'PayFrequency' instead.", true)]
        public virtual String _w3_payfreq { get; set; }


        // w3_ssprecp
        [Column("w3_ssprecp")]
        [Display(Name="SSP Recovery Percentage")]
        [Range(typeof(Decimal),"-9999","99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SspRecoveryPercentage { get; set; }

        // w3_ssprecp
        [NotMapped]
        [Obsolete("Use property 'SspRecoveryPercentage' instead.", true)]
        public virtual Decimal _w3_ssprecp { get; set; }


        // sq_amdate
        [Column("sq_amdate")]
        [Display(Name="Amendment Date")]
        public virtual DateTime? AmendmentDate { get; set; }

        // sq_amdate
        [NotMapped]
        [Obsolete("Use property 'AmendmentDate' instead.", true)]
        public virtual DateTime? _sq_amdate { get; set; }


        // sq_amtime
        [Column("sq_amtime")]
        [Display(Name="Amendment Time")]
        public virtual String AmendmentTime { get; set; }

        // sq_amtime
        [NotMapped]
        [Obsolete("Use property 'AmendmentTime' instead.", true)]
        public virtual String _sq_amtime { get; set; }


        // sq_amuser
        [Column("sq_amuser")]
        [Display(Name="Amendment User")]
        public virtual String AmendmentUser { get; set; }

        // sq_amuser
        [NotMapped]
        [Obsolete("Use property 'AmendmentUser' instead.", true)]
        public virtual String _sq_amuser { get; set; }


        // w3_smprerp
        [Column("w3_smprerp")]
        [Display(Name="SMP recovery % 'regular'")]
        [Range(typeof(Decimal),"-99999","999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpRecoveryPercentageRegular { get; set; }

        // w3_smprerp
        [NotMapped]
        [Obsolete("Use property 'SmpRecoveryPercentageRegular' instead.", true)]
        public virtual Decimal _w3_smprerp { get; set; }


        // w3_smpcmrp
        [Column("w3_smpcmrp")]
        [Display(Name="SMP compensation % 'regular'")]
        [Range(typeof(Decimal),"-99999","999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpCompensationPercentageRegular { get; set; }

        // w3_smpcmrp
        [NotMapped]
        [Obsolete("Use property 'SmpCompensationPercentageRegular' instead.", true)]
        public virtual Decimal _w3_smpcmrp { get; set; }


        // w3_smpresp
        [Column("w3_smpresp")]
        [Display(Name="SMP recovery % 'SER'")]
        [Range(typeof(Decimal),"-99999","999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpRecoveryPercentageSer { get; set; }

        // w3_smpresp
        [NotMapped]
        [Obsolete("Use property 'SmpRecoveryPercentageSer' instead.", true)]
        public virtual Decimal _w3_smpresp { get; set; }


        // w3_smpcmsp
        [Column("w3_smpcmsp")]
        [Display(Name="SMP compensation % 'SER'")]
        [Range(typeof(Decimal),"-99999","999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SmpCompensationPercentageSer { get; set; }

        // w3_smpcmsp
        [NotMapped]
        [Obsolete("Use property 'SmpCompensationPercentageSer' instead.", true)]
        public virtual Decimal _w3_smpcmsp { get; set; }


        // w3_ser
        [Column("w3_ser")]
        [Display(Name="SER")]
        public virtual Boolean Ser { get; set; }

        // w3_ser
        [NotMapped]
        [Obsolete("Use property 'Ser' instead.", true)]
        public virtual Boolean _w3_ser { get; set; }


        // w3_aspppd
        [Column("w3_aspppd")]
        [Display(Name="ShPP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ShppPaid { get; set; }

        // w3_aspppd
        [NotMapped]
        [Obsolete("Use property 'ShppPaid' instead.", true)]
        public virtual Decimal _w3_aspppd { get; set; }


        // w3_aspprec
        [Column("w3_aspprec")]
        [Display(Name="ShPP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ShppRecovered { get; set; }

        // w3_aspprec
        [NotMapped]
        [Obsolete("Use property 'ShppRecovered' instead.", true)]
        public virtual Decimal _w3_aspprec { get; set; }


        // w3_asppcom
        [Column("w3_asppcom")]
        [Display(Name="ShPP NIC Comp.")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ShppNicComp { get; set; }

        // w3_asppcom
        [NotMapped]
        [Obsolete("Use property 'ShppNicComp' instead.", true)]
        public virtual Decimal _w3_asppcom { get; set; }


        // w3_erni
        [Column("w3_erni")]
        [Display(Name="ER NICs")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal EmployerNics { get; set; }

        // w3_erni
        [NotMapped]
        [Obsolete("Use property 'EmployerNics' instead.", true)]
        public virtual Decimal _w3_erni { get; set; }


        // w3_eeni
        [Column("w3_eeni")]
        [Display(Name="EE NICs")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal EmployeeNics { get; set; }

        // w3_eeni
        [NotMapped]
        [Obsolete("Use property 'EmployeeNics' instead.", true)]
        public virtual Decimal _w3_eeni { get; set; }


        // w3_lvearn
        [Column("w3_lvearn")]
        [Display(Name="Appr. Levy Earn.")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ApprLevyEarnings { get; set; }

        // w3_lvearn
        [NotMapped]
        [Obsolete("Use property 'ApprLevyEarnings' instead.", true)]
        public virtual Decimal _w3_lvearn { get; set; }


        // w3_lvrate
        [Column("w3_lvrate")]
        [Display(Name="Appr. Levy Rate")]
        [Range(typeof(Decimal),"-9999","99999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ApprLevyRate { get; set; }

        // w3_lvrate
        [NotMapped]
        [Obsolete("Use property 'ApprLevyRate' instead.", true)]
        public virtual Decimal _w3_lvrate { get; set; }


        // w3_lvalw
        [Column("w3_lvalw")]
        [Display(Name="Appr. Levy Allw.")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal ApprLevyAllw { get; set; }

        // w3_lvalw
        [NotMapped]
        [Obsolete("Use property 'ApprLevyAllw' instead.", true)]
        public virtual Decimal _w3_lvalw { get; set; }


        // w3_pglnded
        [Column("w3_pglnded")]
        [Display(Name="Post Grad Loan Deductions")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal PostGradLoanDeductions { get; set; }

        // w3_pglnded
        [NotMapped]
        [Obsolete("Use property 'PostGradLoanDeductions' instead.", true)]
        public virtual Decimal _w3_pglnded { get; set; }


        // w3_spbppd
        [Column("w3_spbppd")]
        [Display(Name="SPBP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SpbpPaid { get; set; }

        // w3_spbppd
        [NotMapped]
        [Obsolete("Use property 'SpbpPaid' instead.", true)]
        public virtual Decimal _w3_spbppd { get; set; }


        // w3_spbprec
        [Column("w3_spbprec")]
        [Display(Name="SPBP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SpbpRecovered { get; set; }

        // w3_spbprec
        [NotMapped]
        [Obsolete("Use property 'SpbpRecovered' instead.", true)]
        public virtual Decimal _w3_spbprec { get; set; }


        // w3_spbpcom
        [Column("w3_spbpcom")]
        [Display(Name="SPBP NI Comp")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SpbpNiComp { get; set; }

        // w3_spbpcom
        [NotMapped]
        [Obsolete("Use property 'SpbpNiComp' instead.", true)]
        public virtual Decimal _w3_spbpcom { get; set; }


        // w3_offerni
        [Column("w3_offerni")]
        [Display(Name="Off-payroll ER NICs")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal OffPayrollEmployerNics { get; set; }

        // w3_offerni
        [NotMapped]
        [Obsolete("Use property 'OffPayrollEmployerNics' instead.", true)]
        public virtual Decimal _w3_offerni { get; set; }


        // w3_c1ani
        [Column("w3_c1ani")]
        [Display(Name="Class 1 NICs")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal Class1Nics { get; set; }

        // w3_c1ani
        [NotMapped]
        [Obsolete("Use property 'Class1Nics' instead.", true)]
        public virtual Decimal _w3_c1ani { get; set; }


        // w3_snlppd
        [Column("w3_snlppd")]
        [Display(Name="SNCP Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SncpPaid { get; set; }

        // w3_snlppd
        [NotMapped]
        [Obsolete("Use property 'SncpPaid' instead.", true)]
        public virtual Decimal _w3_snlppd { get; set; }


        // w3_snlprec
        [Column("w3_snlprec")]
        [Display(Name="SNCP Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SncpRecovered { get; set; }

        // w3_snlprec
        [NotMapped]
        [Obsolete("Use property 'SncpRecovered' instead.", true)]
        public virtual Decimal _w3_snlprec { get; set; }


        // w3_snlpcom
        [Column("w3_snlpcom")]
        [Display(Name="SNCP NI Comp.")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SncpNiComp { get; set; }

        // w3_snlpcom
        [NotMapped]
        [Obsolete("Use property 'SncpNiComp' instead.", true)]
        public virtual Decimal _w3_snlpcom { get; set; }


        // w3_spbpnip
        [Column("w3_spbpnip")]
        [Display(Name="SPBP NI Paid")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SpbpNiPaid { get; set; }

        // w3_spbpnip
        [NotMapped]
        [Obsolete("Use property 'SpbpNiPaid' instead.", true)]
        public virtual Decimal _w3_spbpnip { get; set; }


        // w3_spbpnir
        [Column("w3_spbpnir")]
        [Display(Name="SPBP NI Recovered")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SpbpNiRecovered { get; set; }

        // w3_spbpnir
        [NotMapped]
        [Obsolete("Use property 'SpbpNiRecovered' instead.", true)]
        public virtual Decimal _w3_spbpnir { get; set; }


        // w3_spbpnic
        [Column("w3_spbpnic")]
        [Display(Name="SPBP NI Compensation")]
        [Range(typeof(Decimal),"-99999999999","999999999999", ErrorMessage = "Value is outside the range allowed for this field")]
        public virtual Decimal SpbpNiCompensation { get; set; }

        // w3_spbpnic
        [NotMapped]
        [Obsolete("Use property 'SpbpNiCompensation' instead.", true)]
        public virtual Decimal _w3_spbpnic { get; set; }


        // datecreated
        [Column("datecreated")]
        [Display(Name="Date created")]
        [OperaRequired(ErrorMessage = "Date created must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordCreationDate { get; set; }

        // datecreated
        [NotMapped]
        [Obsolete("Use property 'RecordCreationDate' instead.", true)]
        public virtual DateTime _datecreated { get; set; }


        // datemodified
        [Column("datemodified")]
        [Display(Name="Date modified")]
        [OperaRequired(ErrorMessage = "Date modified must be specified", DataType = OperaRequiredAttributeDataTypes.DateType)]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        // datemodified
        [NotMapped]
        [Obsolete("Use property 'RecordLastModifiedDate' instead.", true)]
        public virtual DateTime _datemodified { get; set; }


        // state
        [Column("state")]
        [Display(Name="State")]
        [OperaRequired(ErrorMessage = "State must be specified", DataType = OperaRequiredAttributeDataTypes.SmallIntegerType)]
        public virtual Int16 RecordStatus { get; set; }

        // state
        [NotMapped]
        [Obsolete("Use property 'RecordStatus' instead.", true)]
        public virtual Int16 _state { get; set; }


        // fantom property RecordStatusType
        [NotMapped]
		[DelegateDecompiler.Computed]
		public RecordStatusTypes RecordStatusType
        {
            // Computed from RecordStatus on each read with nothing cached, so it follows any
            // direct change to the stored code at once.
            get
            {
                // These local codes must agree with the values that SetDefaultValues and the
                // setter below write. Changing one place without the others would make fresh or
                // updated rows read back as a different status.
                Int16 recordStatusTypeActive = 1;
                Int16 recordStatusTypeDeleted = 2;
                // Code 3 can reach an entity only through a loaded row or a direct RecordStatus
                // assignment, such as the copy made in Into, because the setter below never writes
                // it.
                Int16 recordStatusTypeTransaction = 3;

                // Codes map as 1 Active, 2 Deleted, 3 Transaction. Any other stored value,
                // including 0 on an entity that never had SetDefaultValues run, reads as
                // UnknownType.
                return (this.RecordStatus == recordStatusTypeActive ? RecordStatusTypes.Active : (this.RecordStatus == recordStatusTypeDeleted ? RecordStatusTypes.Deleted : (this.RecordStatus == recordStatusTypeTransaction ? RecordStatusTypes.Transaction : RecordStatusTypes.UnknownType)));
            }
            set
            {
                // Only Active and Deleted can be written. Setting Transaction or UnknownType is
                // ignored and leaves RecordStatus unchanged, so reading after such a set can give
                // back a different value.
                switch (value)
                {
                    // Example: on a row holding 3, setting Active writes 1 and a later read gives
                    // Active. The Transaction code cannot be restored through this property.
                    case RecordStatusTypes.Active:
                        this.RecordStatus = 1;
                        break;
                    // Deleted is stored as status 2 on the same row. The entity stays where it is
                    // and is not removed from any set here.
                    case RecordStatusTypes.Deleted:
                        this.RecordStatus = 2;
                        break;
                }
            }
        }


		/// <summary>
		/// NotMapped keeps this enum view out of the table. PostingType remains the one stored
		/// value, and this property is derived from it on every read.
		/// </summary>
		[DelegateDecompiler.Computed]
		[NotMapped]
        [Display(Name = "Posting Type")]
		public PayrollP32TransactionPostingTypeEnums PostingTypeEnum
        {
            get
            {
				// String == is an ordinal, case-sensitive test, so "w", "W " with a trailing
				// space, null and "" all read as Unknown.
				return  (this.PostingType == "W" ? PayrollP32TransactionPostingTypeEnums.Week : PayrollP32TransactionPostingTypeEnums.Unknown);
			}
            set
            {
				// Only Week writes a code. Setting Unknown leaves PostingType as it was rather
				// than clearing it.
				switch (value)
				{
					// Week is the one value written. After setting it, PostingType holds "W", and
					// both PostingTypeEnum and PostingTypeDisplayText read it back as Week.
					case PayrollP32TransactionPostingTypeEnums.Week:
						this.PostingType = "W";
						break;
				}

			}
        }

		/// <summary>
		/// With a getter and no setter, this property is left out of the table by Entity
		/// Framework's mapping conventions even without NotMapped. It shares the Posting Type
		/// display name with PostingTypeEnum.
		/// </summary>
		[DelegateDecompiler.Computed]
		[Display(Name = "Posting Type")]
		public virtual String PostingTypeDisplayText
        {
            get
            {
				// Shows "Week" for code "W" and an empty string for any other code, including
				// null. Keep this in step with PostingTypeEnum when adding codes.
				return  (this.PostingType == "W" ? "Week" : "");
			}
        }




        // Simple copy object used in conjunction with CopyRecord() to handle copying this object's field values into another object
        // Requires list of fields included.
        public class PayrollP32TransactionCopyRecordRequest {
            /// <summary>
            /// The source of every value Into reads. It is set once in the constructor and not
            /// reassigned anywhere else in this class, so one request always copies from the same
            /// entity.
            /// </summary>
            private PayrollP32Transaction ParentEntity { get; set; }
            /// <summary>
            /// This member is never assigned or read; the copy works only from ParentEntity.
            /// </summary>
            private PayrollP32Transaction TemplateSalesAccount { get; set; }
            /// <summary>
            /// Both lists start empty, and an empty include list is what makes Into copy every
            /// field.
            /// </summary>
            private List<Fields> IncludedFields { get; set; } = new List<Fields>();
            /// <summary>
            /// Starts empty, so a request with no ExceptFields call excludes nothing. Into tests
            /// both lists only with Contains, so the order of their entries has no effect.
            /// </summary>
            private List<Fields> ExcludedFields { get; set; } = new List<Fields>();

            /// <summary>
            /// No null check is made here. A null entity only shows up when Into or
            /// AsPayrollP32Transaction reads a property from it, and that read throws a
            /// NullReferenceException.
            /// </summary>
            public PayrollP32TransactionCopyRecordRequest(PayrollP32Transaction entity) {
                // WithFields and ExceptFields each require one Fields argument before the params
                // array, so a list they set is never empty. Count == 0 in Into therefore means
                // WithFields was never called.
                this.ParentEntity = entity;
            }

            // WithFields - specifies which fields to copy and overwrite on the new object
            public PayrollP32TransactionCopyRecordRequest WithFields(Fields field, params Fields[] fields) {        
                // Calling WithFields again replaces the earlier list rather than adding to it, so
                // a chained second call drops the fields named in the first. Duplicates are
                // harmless because the copy only tests Contains.
                this.IncludedFields = fields.ToList();
                // The first argument is appended after the params array, so the list order differs
                // from call order. Into only tests membership, so order has no effect.
                this.IncludedFields.Add(field);
    
                // Returns this request so calls chain. Example:
                // CopyRecord().WithFields(Fields.Week, Fields.Month).Into(target) sets
                // IncludedFields to [Month, Week], and Into writes only those two properties on
                // target.
                return this;
            }

            // ExceptFields - is used to specifiy which fields you do NOT want copying over to the new object
            public PayrollP32TransactionCopyRecordRequest ExceptFields(Fields field, params Fields[] fields) {
                // As with WithFields, a second call replaces the earlier exclusions instead of
                // merging with them.
                this.ExcludedFields = fields.ToList();
                // Example: ExceptFields(Fields.RecordStatus) makes ExcludedFields [RecordStatus].
                // With no include list, Into then copies every other Fields member, and the target
                // keeps its own state code.
                this.ExcludedFields.Add(field);
    
                // Chaining works across both filters. Example: WithFields(Fields.Memo,
                // Fields.Description).ExceptFields(Fields.Memo) leaves Description as the only
                // value Into copies.
                return this;
            }

            // Into(TargetEntity) - copies the specified field values into the target entity
            public void Into(PayrollP32Transaction template) {       
                // Filtering rule for every field below: an exclusion always wins, and an empty
                // include list means copy everything not excluded. If the same field is both
                // included and excluded, it is not copied. If WithFields and ExceptFields are
                // never called, every listed field is copied. RecordCreationDate and
                // RecordLastModifiedDate are never copied because they have no entry in Fields, so
                // the target keeps its own values. Only fields in the Fields enum are copied.
                if (!this.ExcludedFields.Contains(Fields.AmendmentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentDate))) template.AmendmentDate = this.ParentEntity.AmendmentDate;
                // Worked test: with IncludedFields [Memo] and nothing excluded, the condition is
                // !false && (false || false). AmendmentTime is therefore skipped, and the target
                // keeps its own value.
                if (!this.ExcludedFields.Contains(Fields.AmendmentTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentTime))) template.AmendmentTime = this.ParentEntity.AmendmentTime;
                // Amendment stamps are copied like the data fields. A copy reports the source's
                // last amender unless AmendmentDate, AmendmentTime and AmendmentUser are excluded.
                if (!this.ExcludedFields.Contains(Fields.AmendmentUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmendmentUser))) template.AmendmentUser = this.ParentEntity.AmendmentUser;
                // Plain assignment runs no Range check. An amount outside the attribute's limits
                // is copied unchanged and is flagged only if validation later runs on the target.
                if (!this.ExcludedFields.Contains(Fields.AmountDue) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.AmountDue))) template.AmountDue = this.ParentEntity.AmountDue;
                // The statements follow the alphabetical order of Fields. No assignment reads a
                // value that another one writes, so reordering them would not change the result.
                if (!this.ExcludedFields.Contains(Fields.ApprLevyAllw) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApprLevyAllw))) template.ApprLevyAllw = this.ParentEntity.ApprLevyAllw;
                // ApprLevyEarnings, ApprLevyRate and ApprLevyAllw are separate members. Including
                // only the rate leaves the target's three levy values coming from different
                // records.
                if (!this.ExcludedFields.Contains(Fields.ApprLevyEarnings) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApprLevyEarnings))) template.ApprLevyEarnings = this.ParentEntity.ApprLevyEarnings;
                if (!this.ExcludedFields.Contains(Fields.ApprLevyRate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ApprLevyRate))) template.ApprLevyRate = this.ParentEntity.ApprLevyRate;
                // Nullable dates are copied even when null. A source with no
                // CalculationPaymentDate clears a date already present on the target.
                if (!this.ExcludedFields.Contains(Fields.CalculationPaymentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CalculationPaymentDate))) template.CalculationPaymentDate = this.ParentEntity.CalculationPaymentDate;
                if (!this.ExcludedFields.Contains(Fields.Class1Nics) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Class1Nics))) template.Class1Nics = this.ParentEntity.Class1Nics;
                // Strings are copied by reference. .NET strings cannot be changed in place, so a
                // later assignment on either entity does not affect the other.
                if (!this.ExcludedFields.Contains(Fields.CompanyCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CompanyCode))) template.CompanyCode = this.ParentEntity.CompanyCode;
                // Creation stamps also travel with the copy. Exclude CreationDate, CreationTime
                // and CreationUser to keep the target's own sq_ creation values.
                if (!this.ExcludedFields.Contains(Fields.CreationDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationDate))) template.CreationDate = this.ParentEntity.CreationDate;
                if (!this.ExcludedFields.Contains(Fields.CreationTime) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationTime))) template.CreationTime = this.ParentEntity.CreationTime;
                if (!this.ExcludedFields.Contains(Fields.CreationUser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.CreationUser))) template.CreationUser = this.ParentEntity.CreationUser;
                if (!this.ExcludedFields.Contains(Fields.DeductionsFromNics) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.DeductionsFromNics))) template.DeductionsFromNics = this.ParentEntity.DeductionsFromNics;
                if (!this.ExcludedFields.Contains(Fields.Description) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Description))) template.Description = this.ParentEntity.Description;
                // EmployeeNics and EmployerNics are copied independently of GrossNics, NetNic and
                // Class1Nics. Into does no arithmetic, so it neither checks nor recomputes any
                // relation between these figures on the target.
                if (!this.ExcludedFields.Contains(Fields.EmployeeNics) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmployeeNics))) template.EmployeeNics = this.ParentEntity.EmployeeNics;
                if (!this.ExcludedFields.Contains(Fields.EmployerNics) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.EmployerNics))) template.EmployerNics = this.ParentEntity.EmployerNics;
                if (!this.ExcludedFields.Contains(Fields.GrossNics) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.GrossNics))) template.GrossNics = this.ParentEntity.GrossNics;
                if (!this.ExcludedFields.Contains(Fields.GroupName) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.GroupName))) template.GroupName = this.ParentEntity.GroupName;
                if (!this.ExcludedFields.Contains(Fields.IncomeTax) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.IncomeTax))) template.IncomeTax = this.ParentEntity.IncomeTax;
                // A null Memo on the source writes null, which undoes the blank default a target
                // may have received from SetDefaultValues.
                if (!this.ExcludedFields.Contains(Fields.Memo) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Memo))) template.Memo = this.ParentEntity.Memo;
                // Week, Month and PayPeriod are tested separately. Including only Month moves the
                // target to the source's month while its week and pay period stay as they were.
                if (!this.ExcludedFields.Contains(Fields.Month) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Month))) template.Month = this.ParentEntity.Month;
                if (!this.ExcludedFields.Contains(Fields.NetNic) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NetNic))) template.NetNic = this.ParentEntity.NetNic;
                if (!this.ExcludedFields.Contains(Fields.NetTax) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NetTax))) template.NetTax = this.ParentEntity.NetTax;
                if (!this.ExcludedFields.Contains(Fields.NicHolidayClaimed) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.NicHolidayClaimed))) template.NicHolidayClaimed = this.ParentEntity.NicHolidayClaimed;
                if (!this.ExcludedFields.Contains(Fields.OffPayrollEmployerNics) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.OffPayrollEmployerNics))) template.OffPayrollEmployerNics = this.ParentEntity.OffPayrollEmployerNics;
                // As with the other nullable dates, a null P32PaymentDate on the source is written
                // over any payment date the target holds.
                if (!this.ExcludedFields.Contains(Fields.P32PaymentDate) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.P32PaymentDate))) template.P32PaymentDate = this.ParentEntity.P32PaymentDate;
                if (!this.ExcludedFields.Contains(Fields.PayFrequency) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayFrequency))) template.PayFrequency = this.ParentEntity.PayFrequency;
                if (!this.ExcludedFields.Contains(Fields.PayPeriod) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayPeriod))) template.PayPeriod = this.ParentEntity.PayPeriod;
                // PayrollGroupCode and GroupName are separate members. Including one without the
                // other can leave a target whose group code and group name come from different
                // records.
                if (!this.ExcludedFields.Contains(Fields.PayrollGroupCode) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PayrollGroupCode))) template.PayrollGroupCode = this.ParentEntity.PayrollGroupCode;
                if (!this.ExcludedFields.Contains(Fields.PostGradLoanDeductions) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostGradLoanDeductions))) template.PostGradLoanDeductions = this.ParentEntity.PostGradLoanDeductions;
                // PostingType is copied as the raw code, not through PostingTypeEnum. Codes other
                // than "W" survive the copy even though the enum setter could not write them.
                if (!this.ExcludedFields.Contains(Fields.PostingType) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.PostingType))) template.PostingType = this.ParentEntity.PostingType;
                // RecordStatus is copied like any other field. A copy of a deleted row (state 2)
                // or a transaction row (state 3) therefore carries that state unless RecordStatus
                // is excluded.
                if (!this.ExcludedFields.Contains(Fields.RecordStatus) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.RecordStatus))) template.RecordStatus = this.ParentEntity.RecordStatus;
                if (!this.ExcludedFields.Contains(Fields.SapNicCompensation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SapNicCompensation))) template.SapNicCompensation = this.ParentEntity.SapNicCompensation;
                if (!this.ExcludedFields.Contains(Fields.SapPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SapPaid))) template.SapPaid = this.ParentEntity.SapPaid;
                if (!this.ExcludedFields.Contains(Fields.SapRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SapRecovered))) template.SapRecovered = this.ParentEntity.SapRecovered;
                // Ser is a bool with no unset state, so a source value of false always overwrites
                // true on the target when this field passes the filter.
                if (!this.ExcludedFields.Contains(Fields.Ser) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Ser))) template.Ser = this.ParentEntity.Ser;
                if (!this.ExcludedFields.Contains(Fields.ShppNicComp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShppNicComp))) template.ShppNicComp = this.ParentEntity.ShppNicComp;
                if (!this.ExcludedFields.Contains(Fields.ShppPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShppPaid))) template.ShppPaid = this.ParentEntity.ShppPaid;
                if (!this.ExcludedFields.Contains(Fields.ShppRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.ShppRecovered))) template.ShppRecovered = this.ParentEntity.ShppRecovered;
                // The percentage fields have their own narrower Range limits on the property, but
                // they are copied by plain assignment like the amounts, with no check against
                // those limits.
                if (!this.ExcludedFields.Contains(Fields.SmpCompensationPercentageRegular) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpCompensationPercentageRegular))) template.SmpCompensationPercentageRegular = this.ParentEntity.SmpCompensationPercentageRegular;
                if (!this.ExcludedFields.Contains(Fields.SmpCompensationPercentageSer) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpCompensationPercentageSer))) template.SmpCompensationPercentageSer = this.ParentEntity.SmpCompensationPercentageSer;
                if (!this.ExcludedFields.Contains(Fields.SmpNicCompensation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpNicCompensation))) template.SmpNicCompensation = this.ParentEntity.SmpNicCompensation;
                if (!this.ExcludedFields.Contains(Fields.SmpPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpPaid))) template.SmpPaid = this.ParentEntity.SmpPaid;
                if (!this.ExcludedFields.Contains(Fields.SmpRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpRecovered))) template.SmpRecovered = this.ParentEntity.SmpRecovered;
                if (!this.ExcludedFields.Contains(Fields.SmpRecoveryPercentageRegular) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpRecoveryPercentageRegular))) template.SmpRecoveryPercentageRegular = this.ParentEntity.SmpRecoveryPercentageRegular;
                if (!this.ExcludedFields.Contains(Fields.SmpRecoveryPercentageSer) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SmpRecoveryPercentageSer))) template.SmpRecoveryPercentageSer = this.ParentEntity.SmpRecoveryPercentageSer;
                if (!this.ExcludedFields.Contains(Fields.SncpNiComp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SncpNiComp))) template.SncpNiComp = this.ParentEntity.SncpNiComp;
                if (!this.ExcludedFields.Contains(Fields.SncpPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SncpPaid))) template.SncpPaid = this.ParentEntity.SncpPaid;
                if (!this.ExcludedFields.Contains(Fields.SncpRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SncpRecovered))) template.SncpRecovered = this.ParentEntity.SncpRecovered;
                if (!this.ExcludedFields.Contains(Fields.SpbpNiComp) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpbpNiComp))) template.SpbpNiComp = this.ParentEntity.SpbpNiComp;
                if (!this.ExcludedFields.Contains(Fields.SpbpNiCompensation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpbpNiCompensation))) template.SpbpNiCompensation = this.ParentEntity.SpbpNiCompensation;
                if (!this.ExcludedFields.Contains(Fields.SpbpNiPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpbpNiPaid))) template.SpbpNiPaid = this.ParentEntity.SpbpNiPaid;
                if (!this.ExcludedFields.Contains(Fields.SpbpNiRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpbpNiRecovered))) template.SpbpNiRecovered = this.ParentEntity.SpbpNiRecovered;
                if (!this.ExcludedFields.Contains(Fields.SpbpPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpbpPaid))) template.SpbpPaid = this.ParentEntity.SpbpPaid;
                if (!this.ExcludedFields.Contains(Fields.SpbpRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SpbpRecovered))) template.SpbpRecovered = this.ParentEntity.SpbpRecovered;
                if (!this.ExcludedFields.Contains(Fields.SppNicCompensation) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SppNicCompensation))) template.SppNicCompensation = this.ParentEntity.SppNicCompensation;
                if (!this.ExcludedFields.Contains(Fields.SppPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SppPaid))) template.SppPaid = this.ParentEntity.SppPaid;
                if (!this.ExcludedFields.Contains(Fields.SppRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SppRecovered))) template.SppRecovered = this.ParentEntity.SppRecovered;
                // Paid, recovered and compensation figures are separate properties with separate
                // Fields members. A partial include list can copy a paid amount without its
                // matching recovered amount.
                if (!this.ExcludedFields.Contains(Fields.SspPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SspPaid))) template.SspPaid = this.ParentEntity.SspPaid;
                if (!this.ExcludedFields.Contains(Fields.SspRecovered) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SspRecovered))) template.SspRecovered = this.ParentEntity.SspRecovered;
                if (!this.ExcludedFields.Contains(Fields.SspRecoveryPercentage) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.SspRecoveryPercentage))) template.SspRecoveryPercentage = this.ParentEntity.SspRecoveryPercentage;
                if (!this.ExcludedFields.Contains(Fields.StudentLoanDeductions) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.StudentLoanDeductions))) template.StudentLoanDeductions = this.ParentEntity.StudentLoanDeductions;
                if (!this.ExcludedFields.Contains(Fields.TaxCreditsPaid) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxCreditsPaid))) template.TaxCreditsPaid = this.ParentEntity.TaxCreditsPaid;
                // TaxYear is text. A blank string left by SetDefaultValues on the source replaces
                // a real year on the target when this field is included.
                if (!this.ExcludedFields.Contains(Fields.TaxYear) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.TaxYear))) template.TaxYear = this.ParentEntity.TaxYear;
                // Into returns nothing. The caller sees the result only through the changed
                // target, and nothing here saves that target.
                if (!this.ExcludedFields.Contains(Fields.Week) && (this.IncludedFields.Count == 0 || this.IncludedFields.Contains(Fields.Week))) template.Week = this.ParentEntity.Week;
            }

            // AsPayrollP32Transaction() - creates a new entity for completeness
			public PayrollP32Transaction AsPayrollP32Transaction()
			{
				// Create the new entity
				PayrollP32Transaction newEntity;

				// With a context, the new entity gets its record id from the context's factory,
				// but SetDefaultValues is not run (the first argument is false). Without a
				// context, the plain constructor sets neither defaults nor an id. In both cases
				// every field not copied by Into keeps its type default, for example null strings
				// and a minimum DateTime for the record dates.
				if (this.ParentEntity.ParentContext != null)
					newEntity = ((CompanyDatabase)this.ParentEntity.ParentContext).GetNewPayrollP32Transaction(false, true);
				else
					newEntity = new PayrollP32Transaction();

				// Populate the new entity with all the fields specified in the request
				this.Into(newEntity);

				// Into runs after construction, so the copied values overwrite anything the
				// context factory set on the same fields.
				return newEntity;
			}
		}

		// Fields Enum - used by CopyRecord() to specify which fields to include / exclude when copying into another object
		public enum Fields
        {
            /// <summary>
            /// Into has one hand-written line per member here. Adding a member without adding a
            /// matching line in Into means that field is silently never copied.
            /// </summary>
            AmendmentDate,
            AmendmentTime,
            AmendmentUser,
            AmountDue,
            ApprLevyAllw,
            ApprLevyEarnings,
            ApprLevyRate,
            CalculationPaymentDate,
            Class1Nics,
            CompanyCode,
            CreationDate,
            CreationTime,
            CreationUser,
            DeductionsFromNics,
            Description,
            EmployeeNics,
            EmployerNics,
            GrossNics,
            GroupName,
            IncomeTax,
            Memo,
            Month,
            NetNic,
            NetTax,
            NicHolidayClaimed,
            OffPayrollEmployerNics,
            P32PaymentDate,
            PayFrequency,
            PayPeriod,
            PayrollGroupCode,
            PostGradLoanDeductions,
            /// <summary>
            /// Member names match property names, but Into ties each member to its property by a
            /// hand-written line, not by looking the name up, so renaming a property does not
            /// update the copy.
            /// </summary>
            PostingType,
            /// <summary>
            /// RecordId has no member in this list, so Into never writes it and a copy target keeps
            /// its own id. RecordStatus, by contrast, can be copied.
            /// </summary>
            RecordStatus,
            SapNicCompensation,
            SapPaid,
            SapRecovered,
            Ser,
            ShppNicComp,
            ShppPaid,
            ShppRecovered,
            SmpCompensationPercentageRegular,
            SmpCompensationPercentageSer,
            SmpNicCompensation,
            SmpPaid,
            SmpRecovered,
            SmpRecoveryPercentageRegular,
            SmpRecoveryPercentageSer,
            SncpNiComp,
            SncpPaid,
            SncpRecovered,
            SpbpNiComp,
            SpbpNiCompensation,
            SpbpNiPaid,
            SpbpNiRecovered,
            SpbpPaid,
            SpbpRecovered,
            SppNicCompensation,
            SppPaid,
            SppRecovered,
            SspPaid,
            SspRecovered,
            SspRecoveryPercentage,
            StudentLoanDeductions,
            TaxCreditsPaid,
            TaxYear,
            /// <summary>
            /// Members take implicit values counting from 0 in declaration order. Inserting a
            /// member alphabetically shifts the values of every member after it, so any stored or
            /// serialized numeric value would then name a different field.
            /// </summary>
            Week,
        }

    }
}
