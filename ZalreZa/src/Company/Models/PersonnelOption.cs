/*
 * Maps each row of the hrparm table to a PersonnelOption object for Entity Framework Core, with
 * one property per column named by its Column attribute. Nullable property types mark columns that
 * may hold NULL, while the id, the two timestamps and state use non-nullable types. Every property
 * is virtual, so EF Core proxies can override them, and the class is partial, so other
 * declarations of the same type can add members.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("hrparm")]
    [PrimaryKey("RecordId")]
    public partial class PersonnelOption
    {
        /// <summary>
        /// RecordId is named as the key twice: the class-level PrimaryKey attribute names it by
        /// string and Key marks it here. Renaming the property therefore means changing that string
        /// as well, and the compiler does not check it.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        /// <summary>
        /// This type is non-nullable, so a NULL in datecreated makes EF Core throw while reading
        /// the row instead of giving a default date.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// The value is held as a 16-bit short, and whatever codes the state column contains pass
        /// through unchanged.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("hm_keepr")]
        [Display(Name = "YearsToKeepRecs")]
        public virtual decimal? YearsToKeepRecs { get; set; }

        [Column("hm_keept")]
        [Display(Name = "YearsToKeepTrans")]
        public virtual decimal? YearsToKeepTrans { get; set; }

        [Column("hm_hours")]
        [Display(Name = "DefaultWeeklyHours")]
        public virtual decimal? DefaultWeeklyHours { get; set; }

        [Column("hm_hrssal")]
        [Display(Name = "HourlyPaid")]
        public virtual bool? HourlyPaid { get; set; }

        [Column("hm_payno")]
        [Display(Name = "SalaryNumber")]
        public virtual decimal? SalaryNumber { get; set; }

        [Column("hm_holsrt")]
        [Display(Name = "HolStartMonth")]
        public virtual decimal? HolStartMonth { get; set; }

        /// <summary>
        /// Both button descriptions are plain strings with no length attribute, so any size limit
        /// comes only from the database column.
        /// </summary>
        [Column("hm_butt4")]
        [Display(Name = "Button4Desc")]
        public virtual string Button4Desc { get; set; }

        [Column("hm_butt5")]
        [Display(Name = "Button5Desc")]
        public virtual string Button5Desc { get; set; }

        [Column("hm_basno")]
        [Display(Name = "BasicPayNumber")]
        public virtual decimal? BasicPayNumber { get; set; }

        [Column("hm_hrsdorm")]
        [Display(Name = "HoursMinDec")]
        public virtual bool? HoursMinDec { get; set; }

        [Column("hm_holent")]
        [Display(Name = "ProRataHolEnt")]
        public virtual bool? ProRataHolEnt { get; set; }

        /// <summary>
        /// This is a nullable DateTime, so it reads as null rather than a minimum date when the
        /// column is NULL.
        /// </summary>
        [Column("hm_hcdate")]
        [Display(Name = "DateHolCarryOverLastRan")]
        public virtual DateTime? DateHolCarryOverLastRan { get; set; }

        [Column("hm_hcdays")]
        [Display(Name = "MaxHolidayCarryOverDays")]
        public virtual decimal? MaxHolidayCarryOverDays { get; set; }

        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; }

        /// <summary>
        /// The creation time is a string kept apart from CreationDate, and nothing in this class
        /// combines or parses the two.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; }

        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; }

        /// <summary>
        /// The amendment date, time and user mirror the creation trio column for column, and this
        /// class fills in none of them.
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; }

        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; }

        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; }

        [Column("hm_hcactiv")]
        [Display(Name = "ActivateHolidayCarryover")]
        public virtual bool? ActivateHolidayCarryover { get; set; }
    }
}
