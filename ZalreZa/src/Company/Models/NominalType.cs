/*
 * Maps rows of the "ntype" table to an EF Core entity keyed by the type code. It holds a
 * description, category and class codes with their display-text columns, a balance, and a
 * collection navigation to NominalSubType rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models {
    [Table("ntype")]
    [PrimaryKey(nameof(TypeCode))]
    public class NominalType {
        /// <summary>
        /// RecordId is mapped to "id" but is not the key here; TypeCode is, so code must not rely
        /// on RecordId to find a unique row.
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

        /// <summary>
        /// A string key means lookups and related subtype rows go by this code, and two rows with
        /// the same code cannot both be tracked.
        /// </summary>
        [Column("nt_type")]
        [Display(Name = "TypeCode")]
        [Key]
        public virtual string TypeCode { get; set; }

        [Column("nt_desc")]
        [Display(Name = "TypeDescription")]
        public virtual string TypeDescription { get; set; }

        [Column("nt_cat")]
        [Display(Name = "Category")]
        public virtual string Category { get; set; }

        [Column("_Calculation_enumdisplay_ntype_CategoryDisplayText")]
        [Display(Name = "CategoryDisplayText")]
        public virtual string CategoryDisplayText { get; set; }

        [Column("nt_class")]
        [Display(Name = "Class")]
        public virtual string Class { get; set; }

        [Column("_Calculation_enumdisplay_ntype_ClassDisplayText")]
        [Display(Name = "ClassDisplayText")]
        public virtual string ClassDisplayText { get; set; }

        /// <summary>
        /// Balance is nullable, so a row may have no balance at all rather than zero.
        /// </summary>
        [Column("nt_bal")]
        [Display(Name = "Balance")]
        public virtual decimal? Balance { get; set; }

        // One-to-many (NominalType has Nominal_Subtypes)
        public virtual ICollection<NominalSubType> NominalSubTypes { get; set; }
    }
}
