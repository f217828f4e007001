using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Payroll Employee Pension Held Contribution Screen
    /// </summary>
    [Table("wephld")]
    [Microsoft.EntityFrameworkCore.PrimaryKey(nameof(RecordId))]
    public class PayrollEmpPenHeldContrib
    {
        /// <summary>
        /// RecordId.
        /// Original Name: ID
        /// </summary>
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual Int32 RecordId { get; set; }

        /// <summary>
        /// RecordCreationDate.
        /// Original Name: DATECREATED
        /// </summary>
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// RecordLastModifiedDate.
        /// Original Name: DATEMODIFIED
        /// </summary>
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// RecordStatus.
        /// Original Name: STATE
        /// </summary>
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        /// <summary>
        /// EmployeeReference.
        /// Original Name: WPH_REF
        /// </summary>
        [Column("wph_ref"), Display(Name = "EmployeeReference")]
        public virtual String EmployeeReference { get; set; }

        /// <summary>
        /// PayrollGroupCode.
        /// Original Name: WPH_GROUP
        /// </summary>
        [Column("wph_group"), Display(Name = "PayrollGroupCode")]
        public virtual String PayrollGroupCode { get; set; }

        /// <summary>
        /// PensionSchemeCode.
        /// Original Name: WPH_CODE
        /// </summary>
        [Column("wph_code"), Display(Name = "PensionSchemeCode")]
        public virtual String PensionSchemeCode { get; set; }

        /// <summary>
        /// TaxYear.
        /// Original Name: WPH_YEAR
        /// </summary>
        [Column("wph_year"), Display(Name = "TaxYear")]
        public virtual String TaxYear { get; set; }

        /// <summary>
        /// Period.
        /// Original Name: WPH_PERIOD
        /// </summary>
        [Column("wph_period"), Display(Name = "Period")]
        public virtual String Period { get; set; }

        /// <summary>
        /// PayFrequency.
        /// Original Name: WPH_PAYFRQ
        /// </summary>
        [Column("wph_payfrq"), Display(Name = "PayFrequency")]
        public virtual String PayFrequency { get; set; }

        /// <summary>
        /// PayFrequencyDisplayText.
        /// </summary>
        [Column("_Calculation_enumdisplay_wephld_PayFrequencyDisplayText"), Display(Name = "PayFrequencyDisplayText")]
        public virtual String PayFrequencyDisplayText { get; set; }

        /// <summary>
        /// EarningsPeriodStart.
        /// Original Name: WPH_EPSTDT
        /// </summary>
        [Column("wph_epstdt"), Display(Name = "EarningsPeriodStart")]
        public virtual DateTime? EarningsPeriodStart { get; set; }

        /// <summary>
        /// EarningsPeriodEnd.
        /// Original Name: WPH_EPENDT
        /// </summary>
        [Column("wph_ependt"), Display(Name = "EarningsPeriodEnd")]
        public virtual DateTime? EarningsPeriodEnd { get; set; }

        /// <summary>
        /// Memo.
        /// Original Name: WPH_MEMO
        /// </summary>
        [Column("wph_memo"), Display(Name = "Memo")]
        public virtual String Memo { get; set; }

        /// <summary>
        /// EePensionContr.
        /// Original Name: WPH_EEPEN
        /// </summary>
        [Column("wph_eepen"), Display(Name = "EePensionContr")]
        public virtual Decimal? EePensionContr { get; set; }

        /// <summary>
        /// EmployerPensionContr.
        /// Original Name: WPH_ERPEN
        /// </summary>
        [Column("wph_erpen"), Display(Name = "EmployerPensionContr")]
        public virtual Decimal? EmployerPensionContr { get; set; }

        /// <summary>
        /// PenableEarnings.
        /// Original Name: WPH_PENBL
        /// </summary>
        [Column("wph_penbl"), Display(Name = "PenableEarnings")]
        public virtual Decimal? PenableEarnings { get; set; }

        /// <summary>
        /// ReleasedIndicatorLastperiod.
        /// Original Name: WPH_LPREL
        /// </summary>
        [Column("wph_lprel"), Display(Name = "ReleasedIndicatorLastperiod")]
        public virtual Decimal? ReleasedIndicatorLastperiod { get; set; }

        /// <summary>
        /// ReleasedIndicatorLastperiodDisplayText.
        /// </summary>
        [Column("_Calculation_enumdisplay_wephld_ReleasedIndicatorLastperiodDisplayText"), Display(Name = "ReleasedIndicatorLastperiodDisplayText")]
        public virtual String ReleasedIndicatorLastperiodDisplayText { get; set; }

        /// <summary>
        /// ReleasedIndicatorThisPeriod.
        /// Original Name: WPH_TPREL
        /// </summary>
        [Column("wph_tprel"), Display(Name = "ReleasedIndicatorThisPeriod")]
        public virtual Decimal? ReleasedIndicatorThisPeriod { get; set; }

        /// <summary>
        /// ReleasedIndicatorThisPeriodDisplayText.
        /// </summary>
        [Column("_Calculation_enumdisplay_wephld_ReleasedIndicatorThisPeriodDisplayText"), Display(Name = "ReleasedIndicatorThisPeriodDisplayText")]
        public virtual String ReleasedIndicatorThisPeriodDisplayText { get; set; }

        /// <summary>
        /// CreationDate.
        /// Original Name: SQ_CRDATE
        /// </summary>
        [Column("sq_crdate"), Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// CreationTime.
        /// Original Name: SQ_CRTIME
        /// </summary>
        [Column("sq_crtime"), Display(Name = "CreationTime")]
        public virtual String CreationTime { get; set; }

        /// <summary>
        /// CreationUser.
        /// Original Name: SQ_CRUSER
        /// </summary>
        [Column("sq_cruser"), Display(Name = "CreationUser")]
        public virtual String CreationUser { get; set; }

        /// <summary>
        /// AmendmentDate.
        /// Original Name: SQ_AMDATE
        /// </summary>
        [Column("sq_amdate"), Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }

        /// <summary>
        /// AmendmentTime.
        /// Original Name: SQ_AMTIME
        /// </summary>
        [Column("sq_amtime"), Display(Name = "AmendmentTime")]
        public virtual String AmendmentTime { get; set; }

        /// <summary>
        /// AmendmentUser.
        /// Original Name: SQ_AMUSER
        /// </summary>
        [Column("sq_amuser"), Display(Name = "AmendmentUser")]
        public virtual String AmendmentUser { get; set; }

        /// <summary>
        /// ParentId.
        /// Original Name: WPH_PRNTID
        /// </summary>
        [Column("wph_prntid"), Display(Name = "ParentId")]
        public virtual Int32? ParentId { get; set; }
        /// <summary>
        /// Navigation to the parent pension detail record. It has no column of its own; the stored
        /// link is the nullable ParentId in wph_prntid, so a row whose ParentId is null has no
        /// parent and this property stays null. It is virtual, like every other member, so Entity
        /// Framework Core lazy-loading proxies can override it if they are turned on. Without
        /// proxies it is filled only when the query includes it. Renaming this property or ParentId
        /// can change how the relationship is mapped and what OData exposes for expansion.
        /// </summary>
        public virtual PayrollEmpPensionDetail PayrollEmpPensionDetail { get; set; }
    }
}
