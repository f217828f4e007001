/*
 * Maps rows of the ahknam table to an entity that EF Core can query and track. Each row holds the
 * shared record columns (id, creation and modification dates, state) plus a hook code, name and
 * description, and the Column attribute ties each one to its column.
 */
#region Resources

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

#endregion

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The class-level PrimaryKey and the property-level Key both name RecordId, so the key
    /// resolves to the id column either way.
    /// </summary>
    [Table("ahknam")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbHookName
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
        public virtual Int16 RecordStatus { get; set; }

        [Column("ah_code")]
        [Display(Name = "HookCode")]
        public virtual String HookCode { get; set; }

        [Column("ah_name")]
        [Display(Name = "HookName")]
        public virtual String HookName { get; set; }

        [Column("ah_desc")]
        [Display(Name = "HookDescription")]
        public virtual String HookDescription { get; set; }

    }
}
