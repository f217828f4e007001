/*
 * Maps each row of the dmdept table to an Entity Framework Core entity keyed by the string
 * department code instead of the integer id column. Lookups, tracking and updates therefore
 * identify a department by its code, and the context cannot track two instances that share the
 * same code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Department codes, used by contacts, docket and project
    /// </summary>
    [Table("dmdept")]
    [PrimaryKey(nameof(DepartmentCode))]
    public class CRMDepartment
    {
        /// <summary>Record identifier</summary>
        [Column("id"), Display(Name = "RecordId")]
        public virtual int RecordId { get;  set; }

        /// <summary>Record creation date/time</summary>
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get;  set; }

        /// <summary>Record last modified date/time</summary>
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get;  set; }

        /// <summary>Record state</summary>
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get;  set; }

        /// <summary>Department code</summary>
        [Column("code"), Display(Name = "DepartmentCode"), Key]
        public virtual string DepartmentCode { get;  set; } = default!;

        /// <summary>Department description</summary>
        [Column("descript"), Display(Name = "DepartmentDescription")]
        public virtual string? DepartmentDescription { get;  set; }

        /// <summary>
        /// Navigation to the related contacts. It has no initializer, so it stays null until Entity
        /// Framework loads or fills it, and callers must check for null before enumerating.
        /// </summary>
        public virtual ICollection<CRMContact>? CRMContacts { get;  set; }
    }
}
