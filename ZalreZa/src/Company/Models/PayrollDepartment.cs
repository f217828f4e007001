/*
 * Maps the wdept table to an EF Core entity for a payroll department. It is keyed by its
 * department code string and carries a name, a cost centre code and a collection of personnel job
 * details that refer to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [PrimaryKey("PayrollDepartmentCode")]
    [Table("wdept")]
    public class PayrollDepartment
    {
        /// <summary>
        /// Mapped but not part of the key; the department code alone identifies a row.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }
        [Column("wa_dept")]
        [Display(Name = "PayrollDepartmentCode")]
        [Key]
        public virtual string PayrollDepartmentCode { get; set; }
        [Column("wa_name")]
        [Display(Name = "Name")]
        public virtual string Name { get; set; }
        [Column("wa_cntr")]
        [Display(Name = "CostCentreCode")]
        public virtual string CostCentreCode { get; set; }

        /// <summary>
        /// Null until EF Core loads the related job details or code assigns a collection.
        /// </summary>
        public virtual ICollection<PersonnelJobDetail> PersonnelJobDetails { get; set; }
    }
}
