/*
 * Maps each row of the zwxaudit table to an EF Core entity keyed by the integer id column. Every
 * property is bound directly to a named column and given a display name. No value is computed in
 * code.
 */
using EntityFrameworkCore.Projectables;
using Microsoft.EntityFrameworkCore;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using ZalreZa.Helpers;

namespace ZalreZa.OData.Company.Models
{
    [Table("zwxaudit")]
    [PrimaryKey(nameof(RecordId))]
    public class SystemPwxAuditTable
    {
        [Column("id")]
        [Display(Name = "RecordId")]
        [Key]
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
        [Column("au_table")]
        [Display(Name = "TableName")]
        public virtual string TableName { get; set; }
        [Column("au_key")]
        [Display(Name = "TableKey")]
        public virtual string TableKey { get; set; }
        [Column("au_action")]
        [Display(Name = "ActionType")]
        public virtual string ActionType { get; set; }
        /// <summary>
        /// This text comes from its own column and is not derived from ActionType in this class.
        /// Reading the entity therefore needs the database to expose a column with exactly this
        /// name.
        /// </summary>
        [Column("_Calculation_enumdisplay_zwxaudit_ActionTypeDisplayText")]
        [Display(Name = "ActionTypeDisplayText")]
        public virtual string ActionTypeDisplayText { get; set; }
    }
}
