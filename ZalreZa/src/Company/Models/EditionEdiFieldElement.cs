/*
 * Maps each row of the lelem table to an Entity Framework Core entity that describes one field
 * element. Its name, description, length, decimal places, type, validation, mandatory flag and
 * memo flag are nullable properties, each bound to an le_ column. RecordId, read from the id
 * column, is the key, and the record dates and state are non-nullable, as in the document model.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;
using System;
using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Ediscript Document Field Elements
    /// </summary>
    [Table("lelem")]
    [PrimaryKey(nameof(RecordId))]
    public partial class EditionEdiFieldElement 
    {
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
    
        [DisplayAttribute(Name="RecordStatus")]
        [Column("state")]
        public virtual short RecordStatus { get; set; }
    
        [DisplayAttribute(Name="FieldName")]
        [Column("le_field")]
        public virtual string? FieldName { get; set; }
    
        [DisplayAttribute(Name="FieldDescription")]
        [Column("le_desc")]
        public virtual string? FieldDescription { get; set; }
    
        /// <summary>
        /// Length and decimal places are decimal? rather than int, so they must be checked for null
        /// and cast before being used as character or digit counts.
        /// </summary>
        [DisplayAttribute(Name="FieldLength")]
        [Column("le_length")]
        public virtual decimal? FieldLength { get; set; }
    
        [DisplayAttribute(Name="FieldDecimalPlaces")]
        [Column("le_dps")]
        public virtual decimal? FieldDecimalPlaces { get; set; }
    
        [DisplayAttribute(Name="FieldType")]
        [Column("le_type")]
        public virtual string? FieldType { get; set; }
    
        [DisplayAttribute(Name="FieldValidation")]
        [Column("le_valid")]
        public virtual string? FieldValidation { get; set; }
    
        /// <summary>
        /// This value and FieldUsesMemo are strings, not bools, so their settings are compared as
        /// text.
        /// </summary>
        [DisplayAttribute(Name="FieldMandatory")]
        [Column("le_mancon")]
        public virtual string? FieldMandatory { get; set; }
    
        [DisplayAttribute(Name="FieldUsesMemo")]
        [Column("le_memo")]
        public virtual string? FieldUsesMemo { get; set; }
    
    }
}
