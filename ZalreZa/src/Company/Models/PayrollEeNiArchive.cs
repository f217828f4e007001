/*
 * Maps one row of the weiarc table to an EF Core entity through data-annotation attributes, keyed
 * by an integer id. Most figures come in pairs, a plain column and a matching _rev column, stored
 * side by side with no logic linking them. Two sets of audit stamps exist,
 * datecreated/datemodified and the sq_ date, time and user columns, and nothing here keeps them in
 * step. A navigation property ties each row to a PayrollEeMainArchive, with no foreign key
 * property declared in this class.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey and the Key attribute below both name RecordId, so renaming the
    /// property means changing both.
    /// </summary>
    [Table("weiarc")]
    [PrimaryKey("RecordId")]
    public class PayrollEeNiArchive
    {
        /// <summary>
        /// As an int key, EF Core by convention treats this as database-generated unless configured
        /// otherwise.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// A non-nullable DateTime makes this column required, unlike the nullable sq_crdate stamp
        /// further down.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Declared as a non-nullable string with no initializer, so with nullable reference types
        /// enabled EF Core maps it as required, while each string? property here is optional.
        /// </summary>
        [Column("wia_ref")]
        [Display(Name = "EmployeeReference")]
        public virtual string EmployeeReference { get; set; }

        /// <summary>
        /// Each plain column has a _rev partner of the same type; this class stores both values and
        /// derives neither from the other.
        /// </summary>
        [Column("wia_nicde")]
        [Display(Name = "NiCategory")]
        public virtual string? NiCategory { get; set; }

        [Column("wia_nicde_rev")]
        [Display(Name = "NiCategoryRevised")]
        public virtual string? NiCategoryRevised { get; set; }

        [Column("wia_year")]
        [Display(Name = "TaxYearOfArchive")]
        public virtual string? TaxYearOfArchive { get; set; }

        [Column("wia_group")]
        [Display(Name = "PayrollGroup")]
        public virtual string? PayrollGroup { get; set; }

        /// <summary>
        /// Nullable, so it can be true, false or unset; nothing in this class sets it when a _rev
        /// value differs.
        /// </summary>
        [Column("wia_recrv")]
        [Display(Name = "RecordRevised")]
        public virtual bool? RecordRevised { get; set; }

        [Column("wia_cnier")]
        [Display(Name = "EmployerNiToDateThisPeriod")]
        public virtual decimal? EmployerNiToDateThisPeriod { get; set; }

        [Column("wia_cnier_rev")]
        [Display(Name = "EmployerNiToDateThisPeriodRevised")]
        public virtual decimal? EmployerNiToDateThisPeriodRevised { get; set; }

        [Column("wia_cniee")]
        [Display(Name = "EmployeeNiToDateThisPeriod")]
        public virtual decimal? EmployeeNiToDateThisPeriod { get; set; }

        [Column("wia_cniee_rev")]
        [Display(Name = "EmployeeNiToDateThisPeriodRevised")]
        public virtual decimal? EmployeeNiToDateThisPeriodRevised { get; set; }

        [Column("wia_cniern")]
        [Display(Name = "NiEarningsToDateThisPeriod")]
        public virtual decimal? NiEarningsToDateThisPeriod { get; set; }

        [Column("wia_cniern_rev")]
        [Display(Name = "NiEarningsToDateThisPeriodRevised")]
        public virtual decimal? NiEarningsToDateThisPeriodRevised { get; set; }

        [Column("wia_clee")]
        [Display(Name = "EarningsToLelToDateThisPeriod")]
        public virtual decimal? EarningsToLelToDateThisPeriod { get; set; }

        [Column("wia_clee_rev")]
        [Display(Name = "EarningsToLelToDateThisPeriodRevised")]
        public virtual decimal? EarningsToLelToDateThisPeriodRevised { get; set; }

        [Column("wia_ceee")]
        [Display(Name = "EarningsLelThrToDateThisPeriod")]
        public virtual decimal? EarningsLelThrToDateThisPeriod { get; set; }

        [Column("wia_ceee_rev")]
        [Display(Name = "EarningsLelThrToDateThisPeriodRevised")]
        public virtual decimal? EarningsLelThrToDateThisPeriodRevised { get; set; }

        [Column("wia_cuee")]
        [Display(Name = "EarningsThrUelToDateThisPeriod")]
        public virtual decimal? EarningsThrUelToDateThisPeriod { get; set; }

        [Column("wia_cuee_rev")]
        [Display(Name = "EarningsThrUelToDateThisPeriodRevised")]
        public virtual decimal? EarningsThrUelToDateThisPeriodRevised { get; set; }

        [Column("wia_dirflg")]
        [Display(Name = "Director")]
        public virtual bool? Director { get; set; }

        [Column("wia_dirflg_rev")]
        [Display(Name = "DirectorRevised")]
        public virtual bool? DirectorRevised { get; set; }

        /// <summary>
        /// Period values are decimal? rather than an integer type, so fractional values are
        /// representable.
        /// </summary>
        [Column("wia_pperiod")]
        [Display(Name = "Period")]
        public virtual decimal? Period { get; set; }

        [Column("wia_pperiod_rev")]
        [Display(Name = "PeriodRevised")]
        public virtual decimal? PeriodRevised { get; set; }

        /// <summary>
        /// The date and time are held in separate columns, the time as free text, so any combined
        /// timestamp has to be assembled by the caller.
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated { get; set; }

        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string? TimeCreated { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "UserCreated")]
        public virtual string? UserCreated { get; set; }

        [Column("sq_amdate")]
        [Display(Name = "DateLastAmended")]
        public virtual DateTime? DateLastAmended { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "TimeLastAmended")]
        public virtual string? TimeLastAmended { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "UserLastAmended")]
        public virtual string? UserLastAmended { get; set; }

        public virtual PayrollEeMainArchive PayrollEeMainArchive { get; set; }
    }
}
