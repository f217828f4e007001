/*
 * Maps each row of table frwnitb to one object for Entity Framework Core, with the stored column
 * names set by Column attributes. After the key and the three required record fields come 38
 * payroll columns, all nullable decimals, so a missing value reads back as null and never as zero.
 * The type carries no behaviour; how these numbers combine is decided by whatever code reads them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


#pragma warning disable CS1591, CS8632

namespace ZalreZa.OData.SystemData.Models
{
    /// <summary>
    /// The table name is fixed here, so renaming the class leaves the schema alone; both PrimaryKey
    /// and Key point at RecordId, and either one alone would still give EF the key, as the name
    /// does not fit its Id convention.
    /// </summary>
    [Table(name: "frwnitb")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollNationalInsuranceRateBand
    {
        /// <summary>
        /// An int key that EF by convention expects the store to generate on insert unless
        /// configured otherwise.
        /// </summary>
        [Column("id")]
        [Display(Name = nameof(RecordId))]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Non-nullable, so required in the model; an object built in code and never assigned saves
        /// default(DateTime) because nothing here fills it.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// A short, unlike the decimal payroll fields; its values are not defined in this class.
        /// </summary>
        [Column("state")]
        [Display(Name = nameof(RecordStatus))]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Held as decimal? rather than an integer type, so it can be null and a caller that needs
        /// a whole number must convert it.
        /// </summary>
        [Column("wt_number")]
        [Display(Name = nameof(WtNumber))]
        public virtual decimal? WtNumber { get; set; }

        [Column("wt_weekly")]
        [Display(Name = nameof(WtWeekly))]
        public virtual decimal? WtWeekly { get; set; }

        [Column("wt_monthly")]
        [Display(Name = nameof(WtMonthly))]
        public virtual decimal? WtMonthly { get; set; }

        [Column("wt_annual")]
        [Display(Name = nameof(WtAnnual))]
        public virtual decimal? WtAnnual { get; set; }

        /// <summary>
        /// From here the columns come in pairs sharing a letter, one ending er and one ending ee,
        /// seventeen letters in all and not in alphabetical order; each shown pair has both
        /// members.
        /// </summary>
        [Column("wt_aer")]
        [Display(Name = nameof(WtAer))]
        public virtual decimal? WtAer { get; set; }

        [Column("wt_ber")]
        [Display(Name = nameof(WtBer))]
        public virtual decimal? WtBer { get; set; }

        [Column("wt_cer")]
        [Display(Name = nameof(WtCer))]
        public virtual decimal? WtCer { get; set; }

        [Column("wt_der")]
        [Display(Name = nameof(WtDer))]
        public virtual decimal? WtDer { get; set; }

        [Column("wt_eer")]
        [Display(Name = nameof(WtEer))]
        public virtual decimal? WtEer { get; set; }

        [Column("wt_fer")]
        [Display(Name = nameof(WtFer))]
        public virtual decimal? WtFer { get; set; }

        [Column("wt_ger")]
        [Display(Name = nameof(WtGer))]
        public virtual decimal? WtGer { get; set; }

        [Column("wt_ser")]
        [Display(Name = nameof(WtSer))]
        public virtual decimal? WtSer { get; set; }

        [Column("wt_aee")]
        [Display(Name = nameof(WtAee))]
        public virtual decimal? WtAee { get; set; }

        [Column("wt_bee")]
        [Display(Name = nameof(WtBee))]
        public virtual decimal? WtBee { get; set; }

        [Column("wt_cee")]
        [Display(Name = nameof(WtCee))]
        public virtual decimal? WtCee { get; set; }

        [Column("wt_dee")]
        [Display(Name = nameof(WtDee))]
        public virtual decimal? WtDee { get; set; }

        [Column("wt_eee")]
        [Display(Name = nameof(WtEee))]
        public virtual decimal? WtEee { get; set; }

        [Column("wt_fee")]
        [Display(Name = nameof(WtFee))]
        public virtual decimal? WtFee { get; set; }

        [Column("wt_gee")]
        [Display(Name = nameof(WtGee))]
        public virtual decimal? WtGee { get; set; }

        [Column("wt_see")]
        [Display(Name = nameof(WtSee))]
        public virtual decimal? WtSee { get; set; }

        /// <summary>
        /// The pairs below continue the pattern above with further letters; their order in the
        /// class has no effect on how EF matches them to columns, which is by Column name.
        /// </summary>
        [Column("wt_jer")]
        [Display(Name = nameof(WtJer))]
        public virtual decimal? WtJer { get; set; }

        [Column("wt_jee")]
        [Display(Name = nameof(WtJee))]
        public virtual decimal? WtJee { get; set; }

        [Column("wt_ler")]
        [Display(Name = nameof(WtLer))]
        public virtual decimal? WtLer { get; set; }

        [Column("wt_lee")]
        [Display(Name = nameof(WtLee))]
        public virtual decimal? WtLee { get; set; }

        [Column("wt_zer")]
        [Display(Name = nameof(WtZer))]
        public virtual decimal? WtZer { get; set; }

        [Column("wt_zee")]
        [Display(Name = nameof(WtZee))]
        public virtual decimal? WtZee { get; set; }

        [Column("wt_her")]
        [Display(Name = nameof(WtHer))]
        public virtual decimal? WtHer { get; set; }

        [Column("wt_hee")]
        [Display(Name = nameof(WtHee))]
        public virtual decimal? WtHee { get; set; }

        [Column("wt_ier")]
        [Display(Name = nameof(WtIer))]
        public virtual decimal? WtIer { get; set; }

        [Column("wt_iee")]
        [Display(Name = nameof(WtIee))]
        public virtual decimal? WtIee { get; set; }

        [Column("wt_mer")]
        [Display(Name = nameof(WtMer))]
        public virtual decimal? WtMer { get; set; }

        [Column("wt_mee")]
        [Display(Name = nameof(WtMee))]
        public virtual decimal? WtMee { get; set; }

        [Column("wt_ver")]
        [Display(Name = nameof(WtVer))]
        public virtual decimal? WtVer { get; set; }

        [Column("wt_vee")]
        [Display(Name = nameof(WtVee))]
        public virtual decimal? WtVee { get; set; }

        [Column("wt_ner")]
        [Display(Name = nameof(WtNer))]
        public virtual decimal? WtNer { get; set; }

        [Column("wt_nee")]
        [Display(Name = nameof(WtNee))]
        public virtual decimal? WtNee { get; set; }

        /// <summary>
        /// Last mapped column; a new property needs a Column name that exists in frwnitb, or
        /// loading the entity fails.
        /// </summary>
        [Column("wt_ker")]
        [Display(Name = nameof(WtKer))]
        public virtual decimal? WtKer { get; set; }

        [Column("wt_kee")]
        [Display(Name = nameof(WtKee))]
        public virtual decimal? WtKee { get; set; }
    }
}
#pragma warning restore CS1591, CS8632
