/*
 * Maps one row of the wp32tr table to an Entity Framework Core entity. Each row holds company,
 * tax-year and period identifiers, many nullable money amounts, and creation and amendment audit
 * fields. The class has no logic: values come in from the mapped columns and go back out the same
 * way. Every property is public, virtual and settable so the context can materialise and track
 * instances. Most amounts are nullable, so a missing value stays distinct from zero in any
 * arithmetic done on them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.EntityFrameworkCore;
using ZalreZa.OData.Company.Models;
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The table name and the key are both fixed here. PrimaryKey and Key below name the same
    /// single property, so the key is RecordId alone, not a composite.
    /// </summary>
    [Table(@"wp32tr")]
    [PrimaryKey("RecordId")]
    public class PayrollP32Transaction
    {
        /// <summary>
        /// Identifies a row on its own, so a context cannot track two instances with the same
        /// RecordId at once.
        /// </summary>
        [Column(@"id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// This is non-nullable, so an instance built with the constructor below holds the default
        /// DateTime until something assigns it. That default is what gets written if nothing does.
        /// </summary>
        [Column(@"datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [Column(@"datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [Column(@"state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column(@"w3_comp")]
        [Display(Name = "CompanyCode")]
        public virtual string CompanyCode { get; set; }

        /// <summary>
        /// Tax year is a string, so comparisons and ordering on it are textual rather than numeric.
        /// </summary>
        [Column(@"w3_year")]
        [Display(Name = "TaxYear")]
        public virtual string TaxYear { get; set; }

        /// <summary>
        /// Week, Month and PayPeriod are nullable decimals rather than integers. Any query
        /// filtering on one of them must allow for null, since each can be empty independently of
        /// the others.
        /// </summary>
        [Column(@"w3_week")]
        [Display(Name = "Week")]
        public virtual decimal? Week { get; set; }

        [Column(@"w3_month")]
        [Display(Name = "Month")]
        public virtual decimal? Month { get; set; }

        [Column(@"w3_period")]
        [Display(Name = "PayPeriod")]
        public virtual decimal? PayPeriod { get; set; }

        [Column(@"w3_type")]
        [Display(Name = "PostingType")]
        public virtual string PostingType { get; set; }

        /// <summary>
        /// The display text comes from its own column, separate from w3_type. Nothing in this class
        /// derives one from the other, so setting PostingType leaves this value unchanged.
        /// </summary>
        [Column(@"_Calculation_enumdisplay_wp32tr_PostingTypeDisplayText")]
        [Display(Name = "PostingTypeDisplayText")]
        public virtual string PostingTypeDisplayText { get; set; }

        [Column(@"w3_group")]
        [Display(Name = "PayrollGroupCode")]
        public virtual string PayrollGroupCode { get; set; }

        /// <summary>
        /// C# lifted arithmetic yields null if either operand is null. For example, IncomeTax
        /// 120.00 plus StudentLoanDeductions null gives null, not 120.00, unless each is coalesced
        /// with ?? 0m first.
        /// </summary>
        [Column(@"w3_grtax")]
        [Display(Name = "IncomeTax")]
        public virtual decimal? IncomeTax { get; set; }

        [Column(@"w3_stlnded")]
        [Display(Name = "StudentLoanDeductions")]
        public virtual decimal? StudentLoanDeductions { get; set; }

        [Column(@"w3_txcrpd")]
        [Display(Name = "TaxCreditsPaid")]
        public virtual decimal? TaxCreditsPaid { get; set; }

        [Column(@"w3_nttax")]
        [Display(Name = "NetTax")]
        public virtual decimal? NetTax { get; set; }

        [Column(@"w3_grnic")]
        [Display(Name = "GrossNics")]
        public virtual decimal? GrossNics { get; set; }

        [Column(@"w3_ssprec")]
        [Display(Name = "SspRecovered")]
        public virtual decimal? SspRecovered { get; set; }

        [Column(@"w3_smprec")]
        [Display(Name = "SmpRecovered")]
        public virtual decimal? SmpRecovered { get; set; }

        [Column(@"w3_spprec")]
        [Display(Name = "SppRecovered")]
        public virtual decimal? SppRecovered { get; set; }

        [Column(@"w3_saprec")]
        [Display(Name = "SapRecovered")]
        public virtual decimal? SapRecovered { get; set; }

        [Column(@"w3_nichol")]
        [Display(Name = "NicHolidayClaimed")]
        public virtual decimal? NicHolidayClaimed { get; set; }

        [Column(@"w3_nicded")]
        [Display(Name = "DeductionsFromNics")]
        public virtual decimal? DeductionsFromNics { get; set; }

        /// <summary>
        /// NetNic is a stored column, not computed here from GrossNics and the deduction fields.
        /// Updating GrossNics alone leaves NetNic as it was.
        /// </summary>
        [Column(@"w3_netnic")]
        [Display(Name = "NetNic")]
        public virtual decimal? NetNic { get; set; }

        /// <summary>
        /// Likewise stored as given; this class does not derive it from NetTax or NetNic.
        /// </summary>
        [Column(@"w3_amount")]
        [Display(Name = "AmountDue")]
        public virtual decimal? AmountDue { get; set; }

        [Column(@"w3_dtepaid")]
        [Display(Name = "P32PaymentDate")]
        public virtual System.DateTime? P32PaymentDate { get; set; }

        [Column(@"w3_ssppd")]
        [Display(Name = "SspPaid")]
        public virtual decimal? SspPaid { get; set; }

        [Column(@"w3_smppd")]
        [Display(Name = "SmpPaid")]
        public virtual decimal? SmpPaid { get; set; }

        [Column(@"w3_spppd")]
        [Display(Name = "SppPaid")]
        public virtual decimal? SppPaid { get; set; }

        [Column(@"w3_sappd")]
        [Display(Name = "SapPaid")]
        public virtual decimal? SapPaid { get; set; }

        [Column(@"w3_smpcomp")]
        [Display(Name = "SmpNicCompensation")]
        public virtual decimal? SmpNicCompensation { get; set; }

        [Column(@"w3_sppcomp")]
        [Display(Name = "SppNicCompensation")]
        public virtual decimal? SppNicCompensation { get; set; }

        [Column(@"w3_sapcomp")]
        [Display(Name = "SapNicCompensation")]
        public virtual decimal? SapNicCompensation { get; set; }

        [Column(@"w3_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; }

        [Column(@"w3_memo")]
        [Display(Name = "Memo")]
        public virtual string Memo { get; set; }

        /// <summary>
        /// Creation is recorded as a nullable date plus a separate string time. Building a full
        /// timestamp means parsing CreationTime, whose format this class does not constrain.
        /// </summary>
        [Column(@"sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual System.DateTime? CreationDate { get; set; }

        [Column(@"sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }

        [Column(@"sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }

        [Column(@"w3_paydate")]
        [Display(Name = "CalculationPaymentDate")]
        public virtual System.DateTime? CalculationPaymentDate { get; set; }

        [Column(@"w3_grpname")]
        [Display(Name = "GroupName")]
        public virtual string GroupName { get; set; }

        [Column(@"w3_payfreq")]
        [Display(Name = "PayFrequency")]
        public virtual string PayFrequency { get; set; }

        [Column(@"w3_ssprecp")]
        [Display(Name = "SspRecoveryPercentage")]
        public virtual decimal? SspRecoveryPercentage { get; set; }

        /// <summary>
        /// The amendment fields mirror the creation trio: a split date, a string time and a user
        /// name. They are separate from RecordLastModifiedDate above, and nothing here keeps the
        /// two in step.
        /// </summary>
        [Column(@"sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual System.DateTime? AmendmentDate { get; set; }

        [Column(@"sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }

        [Column(@"sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }

        [Column(@"w3_smprerp")]
        [Display(Name = "SmpRecoveryPercentageRegular")]
        public virtual decimal? SmpRecoveryPercentageRegular { get; set; }

        [Column(@"w3_smpcmrp")]
        [Display(Name = "SmpCompensationPercentageRegular")]
        public virtual decimal? SmpCompensationPercentageRegular { get; set; }

        [Column(@"w3_smpresp")]
        [Display(Name = "SmpRecoveryPercentageSer")]
        public virtual decimal? SmpRecoveryPercentageSer { get; set; }

        [Column(@"w3_smpcmsp")]
        [Display(Name = "SmpCompensationPercentageSer")]
        public virtual decimal? SmpCompensationPercentageSer { get; set; }

        /// <summary>
        /// A nullable bool has three states. A filter such as Ser == true excludes rows where it is
        /// null as well as rows where it is false.
        /// </summary>
        [Column(@"w3_ser")]
        [Display(Name = "Ser")]
        public virtual bool? Ser { get; set; }

        [Column(@"w3_aspppd")]
        [Display(Name = "ShppPaid")]
        public virtual decimal? ShppPaid { get; set; }

        [Column(@"w3_aspprec")]
        [Display(Name = "ShppRecovered")]
        public virtual decimal? ShppRecovered { get; set; }

        [Column(@"w3_asppcom")]
        [Display(Name = "ShppNicComp")]
        public virtual decimal? ShppNicComp { get; set; }

        [Column(@"w3_erni")]
        [Display(Name = "EmployerNics")]
        public virtual decimal? EmployerNics { get; set; }

        [Column(@"w3_eeni")]
        [Display(Name = "EmployeeNics")]
        public virtual decimal? EmployeeNics { get; set; }

        [Column(@"w3_lvearn")]
        [Display(Name = "ApprLevyEarnings")]
        public virtual decimal? ApprLevyEarnings { get; set; }

        [Column(@"w3_lvrate")]
        [Display(Name = "ApprLevyRate")]
        public virtual decimal? ApprLevyRate { get; set; }

        [Column(@"w3_lvalw")]
        [Display(Name = "ApprLevyAllw")]
        public virtual decimal? ApprLevyAllw { get; set; }

        [Column(@"w3_pglnded")]
        [Display(Name = "PostGradLoanDeductions")]
        public virtual decimal? PostGradLoanDeductions { get; set; }

        [Column(@"w3_spbppd")]
        [Display(Name = "SpbpPaid")]
        public virtual decimal? SpbpPaid { get; set; }

        [Column(@"w3_spbprec")]
        [Display(Name = "SpbpRecovered")]
        public virtual decimal? SpbpRecovered { get; set; }

        [Column(@"w3_spbpcom")]
        [Display(Name = "SpbpNiComp")]
        public virtual decimal? SpbpNiComp { get; set; }

        [Column(@"w3_offerni")]
        [Display(Name = "OffPayrollEmployerNics")]
        public virtual decimal? OffPayrollEmployerNics { get; set; }

        [Column(@"w3_c1ani")]
        [Display(Name = "Class1Nics")]
        public virtual decimal? Class1Nics { get; set; }

        [Column(@"w3_snlppd")]
        [Display(Name = "SncpPaid")]
        public virtual decimal? SncpPaid { get; set; }

        [Column(@"w3_snlprec")]
        [Display(Name = "SncpRecovered")]
        public virtual decimal? SncpRecovered { get; set; }

        [Column(@"w3_snlpcom")]
        [Display(Name = "SncpNiComp")]
        public virtual decimal? SncpNiComp { get; set; }

        /// <summary>
        /// These map to columns distinct from SpbpPaid, SpbpRecovered and SpbpNiComp above. The two
        /// groups are independent properties, and neither is copied to the other.
        /// </summary>
        [Column(@"w3_spbpnip")]
        [Display(Name = "SpbpNiPaid")]
        public virtual decimal? SpbpNiPaid { get; set; }

        [Column(@"w3_spbpnir")]
        [Display(Name = "SpbpNiRecovered")]
        public virtual decimal? SpbpNiRecovered { get; set; }

        [Column(@"w3_spbpnic")]
        [Display(Name = "SpbpNiCompensation")]
        public virtual decimal? SpbpNiCompensation { get; set; }

        /// <summary>
        /// The parameterless constructor lets EF Core create an instance before filling its
        /// properties from a row. It sets nothing, so strings and nullable values start as null,
        /// while RecordId, RecordStatus and the two non-nullable dates start at their type
        /// defaults.
        /// </summary>
        public PayrollP32Transaction()
        {
        }
    }
}
