/*
 * Maps the dmrsset table to ZaltatoResourceScheduler entities for Entity Framework Core, one row
 * per record, keyed by the integer id. The Rs-prefixed columns hold a time type as a decimal, a
 * call type, a team and a gender as text, and three nullable flags. The userid column ties a row
 * to a user by string only, since no navigation property is declared.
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

    [Table("dmrsset")]
    [PrimaryKey(nameof(RecordId))]
    public partial class ZaltatoResourceScheduler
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

        /// <summary>
        /// Int16, so RecordStatus can hold only values from -32768 to 32767.
        /// </summary>
        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual System.Int16 RecordStatus { get; set; }

        /// <summary>
        /// A nullable decimal rather than a string or enum, so the column's numeric values come
        /// through unchanged, fractional ones included, and null means unset.
        /// </summary>
        [Column("rstimetype")]
        [Display(Name="RsTimeType")]
        public virtual System.Decimal? RsTimeType { get; set; }

        [Column("rscalltype")]
        [Display(Name="RsCallType")]
        public virtual System.String RsCallType { get; set; }

        [Column("rsteam")]
        [Display(Name="RsTeam")]
        public virtual System.String RsTeam { get; set; }

        [Column("rsgender")]
        [Display(Name="RsGender")]
        public virtual System.String RsGender { get; set; }

        /// <summary>
        /// Nullable flags, where null is distinct from false, so code testing them needs
        /// GetValueOrDefault() or an explicit == true.
        /// </summary>
        [Column("rsouthours")]
        [Display(Name="RsOutOfHours")]
        public virtual System.Boolean? RsOutOfHours { get; set; }

        [Column("rsnoneng")]
        [Display(Name="RsNonEngineering")]
        public virtual System.Boolean? RsNonEngineering { get; set; }

        [Column("rsshowfull")]
        [Display(Name="RsShowFullDay")]
        public virtual System.Boolean? RsShowFullDay { get; set; }

        /// <summary>
        /// The property name carries the table prefix while the column is plain userid. The string
        /// is not linked to a user entity in this class.
        /// </summary>
        [Column("userid")]
        [Display(Name="dmrssetUserId")]
        public virtual System.String dmrssetUserId { get; set; }

        #endregion

    }

}
