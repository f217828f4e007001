/*
 * Maps each row of the ldocs table to an Entity Framework Core entity, with Column attributes
 * binding the readable C# property names to the table's short column names and DisplayAttribute
 * repeating the property name as display metadata. RecordId, read from the id column, is the key.
 * The four record bookkeeping columns are non-nullable value types, so a NULL stored in any of
 * them cannot be loaded into this class. Every ld_ and sq_ column is nullable and comes back as
 * null when the column is empty. All properties are virtual, which lets EF Core proxies override
 * them when proxies are turned on.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Default Ediscript Document Data
    /// </summary>
    [Table("ldocs")]
    [PrimaryKey(nameof(RecordId))]
    public partial class EditionEdiDocumentDefault 
    {
        /// <summary>
        /// The class-level PrimaryKey attribute and Key both name this property, so if it is
        /// renamed, both must be kept in step.
        /// </summary>
        [Key]
        [DisplayAttribute(Name="RecordId")]
        [Column("id")]
        public virtual int RecordId { get; set; }
    
        [DisplayAttribute(Name="RecordCreationDate")]
        [Column("datecreated")]
        public virtual DateTime RecordCreationDate { get; set; }
    
        [DisplayAttribute(Name="RecordLastModifiedDate")]
        [Column("datemodified")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
    
        /// <summary>
        /// Mapped as a short to match the state column, so any status value must fit in the range
        /// -32768 to 32767.
        /// </summary>
        [DisplayAttribute(Name="RecordStatus")]
        [Column("state")]
        public virtual short RecordStatus { get; set; }
    
        [DisplayAttribute(Name="EdiFeature")]
        [Column("ld_feature")]
        public virtual string? EdiFeature { get; set; }
    
        [DisplayAttribute(Name="AccountNumber")]
        [Column("ld_account")]
        public virtual string? AccountNumber { get; set; }
    
        [DisplayAttribute(Name="DocumentDescription")]
        [Column("ld_desc")]
        public virtual string? DocumentDescription { get; set; }
    
        [DisplayAttribute(Name="EdiMessageName")]
        [Column("ld_message")]
        public virtual string? EdiMessageName { get; set; }
    
        [DisplayAttribute(Name="EdiReportDesign")]
        [Column("ld_repdes")]
        public virtual string? EdiReportDesign { get; set; }
    
        /// <summary>
        /// Numeric settings such as this use decimal?, so they hold the column's exact decimal
        /// value or null. Callers must handle null before doing arithmetic with them.
        /// </summary>
        [DisplayAttribute(Name="EdiGenerationNumber")]
        [Column("ld_genno")]
        public virtual decimal? EdiGenerationNumber { get; set; }
    
        [DisplayAttribute(Name="ImportLocation")]
        [Column("ld_imploc")]
        public virtual string? ImportLocation { get; set; }
    
        [DisplayAttribute(Name="ImportFilemask")]
        [Column("ld_impfm")]
        public virtual string? ImportFilemask { get; set; }
    
        [DisplayAttribute(Name="ExportLocation")]
        [Column("ld_exploc")]
        public virtual string? ExportLocation { get; set; }
    
        [DisplayAttribute(Name="ExportFilemask")]
        [Column("ld_expfm")]
        public virtual string? ExportFilemask { get; set; }
    
        [DisplayAttribute(Name="RevisionDate")]
        [Column("ld_rdate")]
        public virtual DateTime? RevisionDate { get; set; }
    
        /// <summary>
        /// The start position and length are decimals rather than ints, so they must be converted
        /// before being used as string offsets.
        /// </summary>
        [DisplayAttribute(Name="SoStartPosition")]
        [Column("ld_soost")]
        public virtual decimal? SoStartPosition { get; set; }
    
        [DisplayAttribute(Name="SoLength")]
        [Column("ld_sooln")]
        public virtual decimal? SoLength { get; set; }
    
        [DisplayAttribute(Name="SoDefaultWarehouseReference")]
        [Column("ld_sowhar")]
        public virtual string? SoDefaultWarehouseReference { get; set; }
    
        [DisplayAttribute(Name="SoDateType")]
        [Column("ld_sodate")]
        public virtual string? SoDateType { get; set; }
    
        /// <summary>
        /// bool? has three states: true, false, and null when the column is empty. A test such as
        /// SoPrice == true therefore treats null the same as false.
        /// </summary>
        [DisplayAttribute(Name="SoPrice")]
        [Column("ld_soprice")]
        public virtual bool? SoPrice { get; set; }
    
        [DisplayAttribute(Name="InvoicingZero")]
        [Column("ld_inzinc")]
        public virtual bool? InvoicingZero { get; set; }
    
        [DisplayAttribute(Name="InvoicingMessType")]
        [Column("ld_inmtype")]
        public virtual string? InvoicingMessType { get; set; }
    
        /// <summary>
        /// The sq_ columns keep creation and amendment details separate from the record dates
        /// above. The date is a nullable DateTime, while the time of day and the user are plain
        /// strings, so a full timestamp needs the time string parsed and combined with the date.
        /// </summary>
        [DisplayAttribute(Name="CreationDate")]
        [Column("sq_crdate")]
        public virtual DateTime? CreationDate { get; set; }
    
        [DisplayAttribute(Name="CreationTime")]
        [Column("sq_crtime")]
        public virtual string? CreationTime { get; set; }
    
        [DisplayAttribute(Name="CreationUser")]
        [Column("sq_cruser")]
        public virtual string? CreationUser { get; set; }
    
        [DisplayAttribute(Name="AmendmentDate")]
        [Column("sq_amdate")]
        public virtual DateTime? AmendmentDate { get; set; }
    
        [DisplayAttribute(Name="AmendmentTime")]
        [Column("sq_amtime")]
        public virtual string? AmendmentTime { get; set; }
    
        [DisplayAttribute(Name="AmendmentUser")]
        [Column("sq_amuser")]
        public virtual string? AmendmentUser { get; set; }
    
        [DisplayAttribute(Name="ImportFileAction")]
        [Column("ld_action")]
        public virtual string? ImportFileAction { get; set; }
    
        [DisplayAttribute(Name="ActionFileLocation")]
        [Column("ld_actloc")]
        public virtual string? ActionFileLocation { get; set; }
    
        [DisplayAttribute(Name="ActionFilemask")]
        [Column("ld_actfm")]
        public virtual string? ActionFilemask { get; set; }
    
        [DisplayAttribute(Name="DocumentOption")]
        [Column("ld_option")]
        public virtual decimal? DocumentOption { get; set; }
    
        [DisplayAttribute(Name="AnalysisCode")]
        [Column("ld_analcde")]
        public virtual string? AnalysisCode { get; set; }
    
        [DisplayAttribute(Name="DocumentOption2")]
        [Column("ld_option2")]
        public virtual decimal? DocumentOption2 { get; set; }
    
        /// <summary>
        /// The Column attribute binds this property to ld_option3, so its name does not have to
        /// follow the DocumentOption naming for the mapping to work.
        /// </summary>
        [DisplayAttribute(Name="SortingProductOpti")]
        [Column("ld_option3")]
        public virtual decimal? SortingProductOpti { get; set; }
    
    }
}
