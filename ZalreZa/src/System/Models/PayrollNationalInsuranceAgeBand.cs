/*
 * Maps rows of the frwniage table to PayrollNationalInsuranceAgeBand entities. It uses the same
 * RecordId key, creation and modification dates, and status column as
 * MiscellaneousStatutorySetting, along with a set of nullable Wni columns and no logic.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

#pragma warning disable 1591

namespace ZalreZa.OData.SystemData.Models
{
    [Table("frwniage")]
    [PrimaryKey("RecordId")]
    public class PayrollNationalInsuranceAgeBand
    {
        /// <summary>
        /// Like the other entity, an int key is generated on insert by EF Core convention unless
        /// configured otherwise.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name = "RecordId" )]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate" )]
        public virtual global::System.DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate" )]
        public virtual global::System.DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus" )]
        public virtual short RecordStatus { get; set; }
        /// <summary>
        /// The year here is a nullable decimal, unlike the string year columns in
        /// MiscellaneousStatutorySetting.
        /// </summary>
        [Column("wni_year")]
        [Display(Name = "WniYear" )]
        public virtual decimal? WniYear { get; set; }
        [Column("wni_dtfr")]
        [Display(Name = "WniDtfr" )]
        public virtual global::System.DateTime? WniDtfr { get; set; }
        /// <summary>
        /// No constraint in this class relates WniAgefr to WniAgeto, so either may be null or
        /// larger than the other.
        /// </summary>
        [Column("wni_agefr")]
        [Display(Name = "WniAgefr" )]
        public virtual decimal? WniAgefr { get; set; }
        [Column("wni_ageto")]
        [Display(Name = "WniAgeto" )]
        public virtual decimal? WniAgeto { get; set; }
        [Column("wni_rate")]
        [Display(Name = "WniRate" )]
        public virtual decimal? WniRate { get; set; }
        [Column("wni_lettrs")]
        [Display(Name = "WniLettrs" )]
        public virtual string WniLettrs { get; set; }
        [Column("wni_mapex")]
        [Display(Name = "WniMapex" )]
        public virtual string WniMapex { get; set; }
        /// <summary>
        /// The meaning of the WniType values is not defined in this class.
        /// </summary>
        [Column("wni_type")]
        [Display(Name = "WniType" )]
        public virtual decimal? WniType { get; set; }
        /// <summary>
        /// Both flags are nullable bools, so null, true and false are all distinct states.
        /// </summary>
        [Column("wni_freep")]
        [Display(Name = "WniFreep" )]
        public virtual bool? WniFreep { get; set; }
        [Column("wni_izenr")]
        [Display(Name = "WniIzenr" )]
        public virtual bool? WniIzenr { get; set; }
    }
}
