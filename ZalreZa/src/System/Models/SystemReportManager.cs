/*
 * Maps rows of the seqrepm table to an EF Core entity describing a stored report definition: its
 * file, module, base table, fields, template, SQL text and output settings. Coded options are
 * stored as nullable decimals, and two of them have companion display-text columns. The class only
 * carries these values; it neither parses the field descriptors nor runs the stored SQL.
 */
using System;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.SystemData.Models {

    [Table("seqrepm")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemReportManager
    {

        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId {get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate {get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate {get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus {get; set; }

        [Column("rp_file")]
        [Display(Name="ReportName")]
        public virtual string ReportName {get; set; }

        [Column("rp_desc")]
        [Display(Name="ReportDescription")]
        public virtual string ReportDescription {get; set; }

        [Column("rp_module")]
        [Display(Name="Module")]
        public virtual string Module {get; set; }

        /// <summary>
        /// MainDatabase (rp_basetab) and MainTableName (rp_basenam) are separate columns; neither
        /// is derived from the other here.
        /// </summary>
        [Column("rp_basetab")]
        [Display(Name="MainDatabase")]
        public virtual string MainDatabase {get; set; }

        [Column("rp_fields")]
        [Display(Name="FieldDescriptors")]
        public virtual string FieldDescriptors {get; set; }

        [Column("rp_templt")]
        [Display(Name="ReportTemplate")]
        public virtual string ReportTemplate {get; set; }

        /// <summary>
        /// ReportType is Decimal? rather than an integer, so code comparing it with whole-number
        /// codes works in decimals and must allow for null.
        /// </summary>
        [Column("rp_type")]
        [Display(Name="ReportType")]
        public virtual Decimal? ReportType {get; set; }

        /// <summary>
        /// Mapped like any other column under this exact name. This text and ReportType are related
        /// by name only, not by any logic here.
        /// </summary>
        [Column("_Calculation_enumdisplay_seqrepm_ReportTypeDisplayText")]
        [Display(Name="ReportTypeDisplayText")]
        public virtual String ReportTypeDisplayText { get; set; }

        [Column("rp_control")]
        [Display(Name="SequenceControl")]
        public virtual string SequenceControl {get; set; }

        [Column("rp_filter")]
        [Display(Name="FilterControl")]
        public virtual string FilterControl {get; set; }

        [Column("rp_output")]
        [Display(Name="OutputControl")]
        public virtual string OutputControl {get; set; }

        /// <summary>
        /// A null ShowDeletedRecords is distinct from false, so callers must decide how to treat
        /// it.
        /// </summary>
        [Column("rp_delete")]
        [Display(Name="ShowDeletedRecords")]
        public virtual bool? ShowDeletedRecords {get; set; }

        [Column("rp_orient")]
        [Display(Name="Orientation")]
        public virtual Decimal? Orientation {get; set; }

        [Column("_Calculation_enumdisplay_seqrepm_OrientationDisplayText")]
        [Display(Name="OrientationDisplayText")]
        public virtual String OrientationDisplayText { get; set; }

        [Column("rp_hotkey")]
        [Display(Name="HotKey")]
        public virtual string HotKey {get; set; }

        /// <summary>
        /// Sql holds query text as a plain string. EF Core only reads and writes it as column data
        /// and never executes it.
        /// </summary>
        [Column("rp_sql")]
        [Display(Name="Sql")]
        public virtual string Sql {get; set; }

        [Column("rp_basenam")]
        [Display(Name="MainTableName")]
        public virtual string MainTableName {get; set; }

        [Column("rp_xlsopt")]
        [Display(Name="ExcelReportOption")]
        public virtual Decimal? ExcelReportOption {get; set; }

        [Column("rp_user")]
        [Display(Name="ReportBehaviour")]
        public virtual string ReportBehaviour {get; set; }

    }
}
