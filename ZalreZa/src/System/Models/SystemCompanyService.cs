/*
 * Maps one row of the seqservice table to an EF Core entity that links a company identifier to a
 * service code, with flags for whether the service is used and whether it is mandatory. Each
 * property is bound to its lowercase column by a Column attribute, so renaming a property leaves
 * the mapping intact, but changing a Column name changes which column is read.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.SystemData.Models
{
    [Table("seqservice")]
    [PrimaryKey("RecordId")]
    public class SystemCompanyService
    {
        [Key]
        [Column("id")]
        [Display(Name="RecordId")]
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
        
        [Column("sv_company")]
        [Display(Name="CompanyId")]
        public virtual string? CompanyId { get; set; }

        [Column("sv_service")]
        [Display(Name="ServiceCode")]
        public virtual string? ServiceCode { get; set; }

        /// <summary>
        /// A nullable bool has three states, so a NULL column value reads as null rather than
        /// false, and callers must handle that case.
        /// </summary>
        [Column("sv_usesvc")]
        [Display(Name="UseService")]
        public virtual bool? UseService { get; set; }

        [Column("sv_system")]
        [Display(Name="Systemid")]
        public virtual string? Systemid { get; set; }

        [Column("sv_mand")]
        [Display(Name="MandatoryService")]
        public virtual bool? MandatoryService { get; set; }
    }
}
