/*
 * Maps the dmservper table to an EF Core entity for a numbered period with start and end dates,
 * tied to a contract by the integer servid. Each period holds its free hours and callouts
 * alongside the amounts used.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmservper")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class ZaltatoServicePeriod
    {
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual Int32 RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual Int16 RecordStatus { get; set; }

        [Column("servperid")]
        [Display(Name="dmservperItem")]
        public virtual Int32? dmservperItem { get; set; }

        /// <summary>
        /// PeriodNo is Decimal? rather than an integer, so comparisons and ordering by period
        /// number work on decimal values.
        /// </summary>
        [Column("periodno")]
        [Display(Name="PeriodNo")]
        public virtual Decimal? PeriodNo { get; set; }

        [Column("startdate")]
        [Display(Name="dmservperStartDate")]
        public virtual DateTime? dmservperStartDate { get; set; }

        [Column("enddate")]
        [Display(Name="dmservperEndDate")]
        public virtual DateTime? dmservperEndDate { get; set; }

        [Column("freehours")]
        [Display(Name="FreeHours")]
        public virtual Decimal? FreeHours { get; set; }

        [Column("freecalls")]
        [Display(Name="FreeCallouts")]
        public virtual Decimal? FreeCallouts { get; set; }

        [Column("servid")]
        [Display(Name="dmservperContractId")]
        public virtual Int32? dmservperContractId { get; set; }

        /// <summary>
        /// Used amounts are stored apart from the allowances, so any remaining figure is computed
        /// by the caller. In C#, 10m minus a null FreeHoursUsed yields null, not 10.
        /// </summary>
        [Column("freehoursa")]
        [Display(Name="FreeHoursUsed")]
        public virtual Decimal? FreeHoursUsed { get; set; }

        [Column("freecallsa")]
        [Display(Name="FreeCallsUsed")]
        public virtual Decimal? FreeCallsUsed { get; set; }
    }
}
