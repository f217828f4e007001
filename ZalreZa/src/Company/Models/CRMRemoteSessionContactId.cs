/*
 * Maps rows of the dmsession table to an EF Core entity that pairs a SessionId string with an
 * optional contact id, next to the id, creation date, modification date and state columns that
 * every entity in this namespace shares.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmsession")]
    [Microsoft.EntityFrameworkCore.PrimaryKey("RecordId")]
    public class CRMRemoteSessionContactId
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

        [Column("sessionid")]
        [Display(Name="SessionId")]
        public virtual String SessionId { get; set; }

        /// <summary>
        /// Nullable, so a session row may have no contact. There is no navigation property, so any
        /// join to a contact is made by matching this integer value.
        /// </summary>
        [Column("contactid")]
        [Display(Name="ContactIdServer")]
        public virtual Int32? ContactIdServer { get; set; }
    }
}
