using System;
using System.Linq;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Maps the existing zpool spool table; the Column attributes pin each property to its database
    /// column, so a property can be renamed without touching the schema, but a Column name cannot.
    /// RecordId is the only key, named both by the class-level PrimaryKey and by the Key attribute,
    /// and the two must stay in step. Creation and print moments are each split into a nullable
    /// DateTime for the date and a plain string for the time. Any filter or sort on "when" must
    /// combine the two, and the string half is compared as text, not as a clock time. ReportWidth
    /// and ReportDepth are nullable decimals, so a missing size is null rather than zero. Every
    /// member is virtual so Entity Framework can generate proxy subclasses. Display names are the
    /// names shown to API and UI consumers, so changing one changes what callers see.
    /// </summary>
    [Table("zpool")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemSpoolControl
    {
    
        /// <summary>
        /// Record id of Spool Control, internally assigned
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
        public virtual System.Int32 RecordId { get; set; }

        /// <summary>
        /// Date this record was created. Managed by the system.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        /// <summary>
        /// Date this record was last updated. Managed by the system.
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        /// <summary>
        /// Gets or sets state of the record. This field is internal. Use `recordStatus` attribute to find values.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// File Name of document
        /// </summary>
        [Column("sp_file")]
        [Display(Name = "ReportFileName")]
        public virtual System.String ReportFileName { get; set; }

        /// <summary>
        /// Description of report
        /// </summary>
        [Column("sp_desc")]
        [Display(Name = "Description")]
        public virtual System.String Description { get; set; }

        /// <summary>
        /// Date the report was produced
        /// </summary>
        [Column("sp_ctime")]
        [Display(Name = "CreationTime")]
        public virtual System.String CreationTime { get; set; }

        /// <summary>
        /// Date report was created
        /// </summary>
        [Column("sp_cdate")]
        [Display(Name = "CreationDate")]
        public virtual System.DateTime? CreationDate { get; set; }

        /// <summary>
        /// Initials of users who created the report
        /// </summary>
        [Column("sp_cby")]
        [Display(Name = "ReportedBy")]
        public virtual System.String ReportedBy { get; set; }

        /// <summary>
        /// Date the report was printed (if not, blank = still pending)
        /// </summary>
        [Column("sp_pdate")]
        [Display(Name = "PrintedDate")]
        public virtual System.DateTime? PrintedDate { get; set; }

        /// <summary>
        /// Time the report was printed
        /// </summary>
        [Column("sp_ptime")]
        [Display(Name = "PrintedTime")]
        public virtual System.String PrintedTime { get; set; }

        /// <summary>
        /// Initials of the member of staff who printed the report
        /// </summary>
        [Column("sp_pby")]
        [Display(Name = "PrintedBy")]
        public virtual System.String PrintedBy { get; set; }

        /// <summary>
        /// Printer the report was printed on
        /// </summary>
        [Column("sp_printer")]
        [Display(Name = "Printer")]
        public virtual System.String Printer { get; set; }

        /// <summary>
        /// Width of report created in columns
        /// </summary>
        [Column("sp_repwide")]
        [Display(Name = "ReportWidth")]
        public virtual System.Decimal? ReportWidth { get; set; }

        /// <summary>
        /// Number of lines printed on a report
        /// </summary>
        [Column("sp_rephite")]
        [Display(Name = "ReportDepth")]
        public virtual System.Decimal? ReportDepth { get; set; }

        /// <summary>
        /// If the report was printed or viewed on screen this field will allocate the distinguishing name. I.e. on mobile, on computer screen or on a printer.
        /// </summary>
        [Column("sp_platfrm")]
        [Display(Name = "PlatformType")]
        public virtual System.String PlatformType { get; set; }

        /// <summary>
        /// Makes things easier and more clear to the user if we add the 'origin' on the zpool report. T.e. the table name where the report originates from
        /// </summary>
        [Column("sp_origin")]
        [Display(Name = "Origin")]
        public virtual System.String Origin { get; set; }
    }
}
