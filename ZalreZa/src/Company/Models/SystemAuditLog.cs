/*
 * Maps rows of the audlog table to SystemAuditLog objects for Entity Framework Core, keyed on the
 * integer id column. Each row names a table, a field and up to two key values, and holds old and
 * new values as text. It also records a user, a process, a module and when the change happened.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.OData.Query;
using Microsoft.AspNetCore.OData.Deltas;
using Microsoft.AspNetCore.OData.Formatter;

namespace ZalreZa.OData.Company.Models
{
    [PrimaryKey("RecordId")]
    [Table("audlog")]
    public class SystemAuditLog
    {
        [Key]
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

        [Column("al_type")]
        [Display(Name = "ChangeType")]
        public virtual String ChangeType { get; set; }

        [Column("al_module")]
        [Display(Name = "ModuleId")]
        public virtual String ModuleId { get; set; }

        [Column("al_process")]
        [Display(Name = "ChangingProcess")]
        public virtual String ChangingProcess { get; set; }

        [Column("al_user")]
        [Display(Name = "ChangingUser")]
        public virtual String ChangingUser { get; set; }

        /// <summary>
        /// The change moment is stored three ways: ChangeDate as a nullable date, ChangeTime as a
        /// string, and DateTime below as a nullable date-time. Nothing in this class keeps the
        /// three in step.
        /// </summary>
        [Column("al_date")]
        [Display(Name = "ChangeDate")]
        public virtual DateTime? ChangeDate { get; set; }

        [Column("al_time")]
        [Display(Name = "ChangeTime")]
        public virtual String ChangeTime { get; set; }

        [Column("al_table")]
        [Display(Name = "Table")]
        public virtual String Table { get; set; }

        [Column("al_field")]
        [Display(Name = "Field")]
        public virtual String Field { get; set; }

        /// <summary>
        /// Key1 and Key2 are strings, so numeric or composite keys of the changed record are held
        /// as text.
        /// </summary>
        [Column("al_key1")]
        [Display(Name = "Key1")]
        public virtual String Key1 { get; set; }

        [Column("al_key2")]
        [Display(Name = "Key2")]
        public virtual String Key2 { get; set; }

        /// <summary>
        /// Old and new values are strings whatever the field's type, so comparing numbers or dates
        /// needs parsing first.
        /// </summary>
        [Column("al_oldval")]
        [Display(Name = "OldValue")]
        public virtual String OldValue { get; set; }

        [Column("al_newval")]
        [Display(Name = "NewValue")]
        public virtual String NewValue { get; set; }

        [Column("al_recno")]
        [Display(Name = "RecordNumber")]
        public virtual decimal? RecordNumber { get; set; }

        [Column("al_version")]
        [Display(Name = "VersionInformation")]
        public virtual String VersionInformation { get; set; }

        /// <summary>
        /// This property shares its name with System.DateTime. The other DateTime properties still
        /// resolve to the struct, because a type-name lookup skips properties.
        /// </summary>
        [Column("al_dttime")]
        [Display(Name = "DateTime")]
        public virtual DateTime? DateTime { get; set; }

    }
}
