/*
 * Maps the dmsamp table to ZaltatoSample entities for Entity Framework Core, keyed by the integer
 * id. Each row points by nullable ids to a company and a contact, and names a stock reference and
 * a quantity. It also records the date given, a call date, notes, an active flag and line and
 * total costs. The class computes nothing, so TotalCost is whatever value is stored and is not
 * derived from LineCost or the quantity here.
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

    [Table("dmsamp")]
    [PrimaryKey(nameof(RecordId))]
    public partial class ZaltatoSample
    {
        #region Column Mappings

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
        /// The company and contact ids are nullable ints with no navigation properties, so a sample
        /// may have neither, and EF Core will not load the related rows.
        /// </summary>
        [Column("compid")]
        [Display(Name="dmsampCompanyId")]
        public virtual System.Int32? dmsampCompanyId { get; set; }

        [Column("contid")]
        [Display(Name="dmsampContactId")]
        public virtual System.Int32? dmsampContactId { get; set; }

        [Column("pstk")]
        [Display(Name="dmsampStockReference")]
        public virtual System.String dmsampStockReference { get; set; }

        /// <summary>
        /// A nullable decimal, so quantities may be fractional or null.
        /// </summary>
        [Column("qty")]
        [Display(Name="dmsampQuantity")]
        public virtual System.Decimal? dmsampQuantity { get; set; }

        [Column("date")]
        [Display(Name="DateGiven")]
        public virtual System.DateTime? DateGiven { get; set; }

        [Column("ref")]
        [Display(Name="dmsampReference")]
        public virtual System.String dmsampReference { get; set; }

        [Column("calldate")]
        [Display(Name="dmsampDateToCall")]
        public virtual System.DateTime? dmsampDateToCall { get; set; }

        /// <summary>
        /// The Active property maps to the column named action, so renaming either side must keep
        /// this [Column] name.
        /// </summary>
        [Column("action")]
        [Display(Name="Active")]
        public virtual System.Boolean? Active { get; set; }

        [Column("notes")]
        [Display(Name="SampleNotes")]
        public virtual System.String SampleNotes { get; set; }

        /// <summary>
        /// Both costs are nullable decimals. C# arithmetic on them gives null when either operand
        /// is null: LineCost null times 2 gives null, not 0.
        /// </summary>
        [Column("itemval")]
        [Display(Name="LineCost")]
        public virtual System.Decimal? LineCost { get; set; }

        [Column("totval")]
        [Display(Name="TotalCost")]
        public virtual System.Decimal? TotalCost { get; set; }

        #endregion

    }

}
