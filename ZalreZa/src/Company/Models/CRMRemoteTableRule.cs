/*
 * Maps the dmrlaptop table to CRMRemoteTableRule entities for Entity Framework Core, keyed by the
 * integer id. Each row names one database table and stores text settings for it: a download mode,
 * a join expression, the primary key name, a foreign key list and document path fields. It also
 * holds an update order and three flags. The class only stores these values as columns and has no
 * logic that applies them.
 */
namespace ZalreZa.OData.Company.Models
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using Microsoft.OData.Edm.Vocabularies.Community.V1;
    using Microsoft.OData.ModelBuilder;
    using Microsoft.AspNetCore.OData;
    using Microsoft.AspNetCore.OData.Results;
    using Microsoft.AspNetCore.OData.Query;
    using Microsoft.AspNetCore.Http;
    using System.Security.Claims;
    using Microsoft.EntityFrameworkCore;

    [Table("dmrlaptop")]
    [PrimaryKey(nameof(RecordId))]
    public partial class CRMRemoteTableRule
    {
        #region Column Mappings

        /// <summary>
        /// An int key, which EF Core by convention generates when a new row is added.
        /// </summary>
        [Key]
        [Column("id")]
        [Display(Name="RecordId")]
        public virtual System.Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// Table names, join expressions and key lists are all free text, and nothing in this
        /// mapping checks them against real tables or columns.
        /// </summary>
        [Column("tablename")]
        [Display(Name="TableName")]
        public virtual System.String TableName { get; set; }

        [Column("mode")]
        [Display(Name="DownloadMode")]
        public virtual System.String DownloadMode { get; set; }

        [Column("joinexpr")]
        [Display(Name="JoinExpression")]
        public virtual System.String JoinExpression { get; set; }

        [Column("primarykey")]
        [Display(Name="PrimaryKeyName")]
        public virtual System.String PrimaryKeyName { get; set; }

        /// <summary>
        /// A nullable decimal, so a row with no order holds null, not zero, and fractional values
        /// are allowed.
        /// </summary>
        [Column("updateord")]
        [Display(Name="UpdateOrder")]
        public virtual System.Decimal? UpdateOrder { get; set; }

        [Column("fkeys")]
        [Display(Name="ForeignKeyList")]
        public virtual System.String ForeignKeyList { get; set; }

        /// <summary>
        /// DocumentPathField (docpathfld) and DocumentPathFields (docpath) are two separate columns
        /// despite their similar names, so keep their [Column] names apart when editing.
        /// </summary>
        [Column("docpathfld")]
        [Display(Name="DocumentPathField")]
        public virtual System.String DocumentPathField { get; set; }

        [Column("productid")]
        [Display(Name="ProductId")]
        public virtual System.String ProductId { get; set; }

        /// <summary>
        /// The three flags are nullable booleans, so null is a third state besides true and false.
        /// </summary>
        [Column("isopera")]
        [Display(Name="OperaTable")]
        public virtual System.Boolean? OperaTable { get; set; }

        [Column("criteria")]
        [Display(Name="ApplyDownloadCriteria")]
        public virtual System.Boolean? ApplyDownloadCriteria { get; set; }

        [Column("isdocument")]
        [Display(Name="TransferDocuments")]
        public virtual System.Boolean? TransferDocuments { get; set; }

        [Column("docpath")]
        [Display(Name="DocumentPathFields")]
        public virtual System.String DocumentPathFields { get; set; }

        #endregion

    }

}
