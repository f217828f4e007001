 /*
  * Maps rows of the pedufs table to an EF Core entity with an int key on the id column, two
  * non-nullable timestamps, a short status and four text columns. It holds no logic and no
  * navigation properties.
  */
 using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

using ZalreZa.OData.Company.Models;



namespace ZalreZa.OData.Company.Models
    {
    [Table("pedufs")]
    [PrimaryKey("RecordId")]

    public partial class ReporterDashboardFiltersE 
        {
        [Column("id")]
        [Display(Name="RecordId")]
        [Key]
        public virtual int RecordId { get; set; }

        [Column("datecreated")]
        [Display(Name="RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified")]
        [Display(Name="RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state")]
        [Display(Name="RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("chart")]
         [Display(Name="Chart")]
        public virtual string Chart { get; set; }

        [Column("field")]
         [Display(Name="Field")]
        public virtual string Field { get; set; }

        /// <summary>
        /// The column is named user, and EF Core quotes column names in the SQL it generates, so
        /// this name is used as written.
        /// </summary>
        [Column("user")]
         [Display(Name="User")]
        public virtual string User { get; set; }

        [Column("choices")]
         [Display(Name="Choices")]
        public virtual string Choices { get; set; }

    }
}
