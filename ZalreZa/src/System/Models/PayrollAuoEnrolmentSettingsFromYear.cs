/*
 * Maps each row of table frwnrol to one object for Entity Framework Core, one property per column,
 * with each stored column name taken from its Column attribute rather than from the property name.
 * RecordId is the single key, the three record fields after it are required, and every payroll
 * field after those is nullable. The class holds no logic, so any rule on these values lives in
 * the code that queries or saves it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;


#pragma warning disable CS1591, CS8632

namespace ZalreZa.OData.SystemData.Models
{
    /// <summary>
    /// Table fixes the stored name, so the class can be renamed without touching the schema;
    /// PrimaryKey and Key both name RecordId, and with neither EF would find no key, since the name
    /// does not match its Id convention.
    /// </summary>
    [Table(name: "frwnrol")]
    [PrimaryKey(nameof(RecordId))]
    public class PayrollAuoEnrolmentSettingsFromYear
    {
        /// <summary>
        /// As an int key, EF by convention treats it as generated by the store on insert unless
        /// configured otherwise, so new objects are normally added with it left at zero.
        /// </summary>
        [Column("id")]
        [Display(Name = nameof(RecordId))]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// Non-nullable, so the column is required in the model; nothing here sets it, so an object
        /// built in code and never assigned saves default(DateTime).
        /// </summary>
        [Column("datecreated")]
        [Display(Name = nameof(RecordCreationDate))]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = nameof(RecordLastModifiedDate))]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name = nameof(RecordStatus))]
        public virtual short RecordStatus { get; set; }

        /// <summary>
        /// Unlike the record dates, this date is nullable, so readers must handle a row that has
        /// none.
        /// </summary>
        [Column("wpr_frdt")]
        [Display(Name = nameof(WprFrdt))]
        public virtual DateTime? WprFrdt { get; set; }

        /// <summary>
        /// This and each decimal? below map a nullable numeric column where null means no stored
        /// value, not zero; no precision is set in this class.
        /// </summary>
        [Column("wpr_qelta")]
        [Display(Name = nameof(WprQelta))]
        public virtual decimal? WprQelta { get; set; }

        [Column("wpr_qeltw")]
        [Display(Name = nameof(WprQeltw))]
        public virtual decimal? WprQeltw { get; set; }

        [Column("wpr_qelt2")]
        [Display(Name = nameof(WprQelt2))]
        public virtual decimal? WprQelt2 { get; set; }

        [Column("wpr_qelt4")]
        [Display(Name = nameof(WprQelt4))]
        public virtual decimal? WprQelt4 { get; set; }

        [Column("wpr_qeltm")]
        [Display(Name = nameof(WprQeltm))]
        public virtual decimal? WprQeltm { get; set; }

        [Column("wpr_qetra")]
        [Display(Name = nameof(WprQetra))]
        public virtual decimal? WprQetra { get; set; }

        [Column("wpr_qetrw")]
        [Display(Name = nameof(WprQetrw))]
        public virtual decimal? WprQetrw { get; set; }

        [Column("wpr_qetr2")]
        [Display(Name = nameof(WprQetr2))]
        public virtual decimal? WprQetr2 { get; set; }

        [Column("wpr_qetr4")]
        [Display(Name = nameof(WprQetr4))]
        public virtual decimal? WprQetr4 { get; set; }

        [Column("wpr_qetrm")]
        [Display(Name = nameof(WprQetrm))]
        public virtual decimal? WprQetrm { get; set; }

        [Column("wpr_qeuta")]
        [Display(Name = nameof(WprQeuta))]
        public virtual decimal? WprQeuta { get; set; }

        [Column("wpr_qeutw")]
        [Display(Name = nameof(WprQeutw))]
        public virtual decimal? WprQeutw { get; set; }

        [Column("wpr_qeut2")]
        [Display(Name = nameof(WprQeut2))]
        public virtual decimal? WprQeut2 { get; set; }

        [Column("wpr_qeut4")]
        [Display(Name = nameof(WprQeut4))]
        public virtual decimal? WprQeut4 { get; set; }

        [Column("wpr_qeutm")]
        [Display(Name = nameof(WprQeutm))]
        public virtual decimal? WprQeutm { get; set; }

        [Column("wpr_lage")]
        [Display(Name = nameof(WprLage))]
        public virtual decimal? WprLage { get; set; }

        [Column("wpr_qage")]
        [Display(Name = nameof(WprQage))]
        public virtual decimal? WprQage { get; set; }

        [Column("wpr_uage")]
        [Display(Name = nameof(WprUage))]
        public virtual decimal? WprUage { get; set; }

        [Column("wpr_reglm")]
        [Display(Name = nameof(WprReglm))]
        public virtual decimal? WprReglm { get; set; }

        [Column("wpr_ppplm")]
        [Display(Name = nameof(WprPpplm))]
        public virtual decimal? WprPpplm { get; set; }

        [Column("wpr_infolm")]
        [Display(Name = nameof(WprInfolm))]
        public virtual decimal? WprInfolm { get; set; }

        [Column("wpr_aelm")]
        [Display(Name = nameof(WprAelm))]
        public virtual decimal? WprAelm { get; set; }

        [Column("wpr_optolm")]
        [Display(Name = nameof(WprOptolm))]
        public virtual decimal? WprOptolm { get; set; }

        [Column("wpr_optrlm")]
        [Display(Name = nameof(WprOptrlm))]
        public virtual decimal? WprOptrlm { get; set; }

        [Column("wpr_cycpr")]
        [Display(Name = nameof(WprCycpr))]
        public virtual decimal? WprCycpr { get; set; }

        [Column("wpr_tranpe")]
        [Display(Name = nameof(WprTranpe))]
        public virtual DateTime? WprTranpe { get; set; }

        /// <summary>
        /// Adding a field means a new property whose Column name exists in frwnrol, or queries that
        /// load the whole entity fail.
        /// </summary>
        [Column("wpr_totmc")]
        [Display(Name = nameof(WprTotmc))]
        public virtual decimal? WprTotmc { get; set; }

        [Column("wpr_ermc")]
        [Display(Name = nameof(WprErmc))]
        public virtual decimal? WprErmc { get; set; }
    }
}
#pragma warning restore CS1591, CS8632
