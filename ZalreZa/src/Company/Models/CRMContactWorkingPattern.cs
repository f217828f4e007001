/*
 * Maps one working-pattern row per contact to an Entity Framework Core entity whose key is the
 * contact id, not the row's own id column. Columns are bound to properties by attribute, and each
 * Display name matches its property name. The CRMContacts property holds one related CRMContact.
 * Every member is a virtual auto-property with no logic on get or set, so EF Core proxies can
 * override them when proxies are enabled.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Microsoft.OData.Edm;
using Microsoft.OData.ModelBuilder;
using Microsoft.AspNetCore.OData;
using Microsoft.EntityFrameworkCore;
using System.ComponentModel.DataAnnotations.Schema;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// The PrimaryKey attribute and the [Key] on ContactID name the same property, so they must be
    /// changed together. Because ContactID is the key, a context can track only one instance per
    /// contact, and attaching a second with the same ContactID fails.
    /// </summary>
    [Table("dmhewpr")]
    [PrimaryKey(nameof(ContactID))]
    public class CRMContactWorkingPattern
    {
        /// <summary>
        /// The id column is mapped but is not the key, so EF Core does not use it to tell rows
        /// apart.
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable, so an unset value is written as DateTime.MinValue (year 1) rather than
        /// NULL.
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate
        {
            get;
            set;
        }

        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate
        {
            get;
            set;
        }

        /// <summary>
        /// A plain short with no range declared here; an unset value is written as 0.
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus
        {
            get;
            set;
        }

        [Column("contid")]
        [Display(Name = "ContactID")]
        [Key]
        public virtual int ContactID
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so null is stored as NULL, unlike the non-nullable record dates above.
        /// </summary>
        [Column("hw_date")]
        [Display(Name = "StartDate")]
        public virtual DateTime? StartDate
        {
            get;
            set;
        }

        [Column("hw_code")]
        [Display(Name = "WorkingPatternCode")]
        public virtual string WorkingPatternCode
        {
            get;
            set;
        }

        [Column("sq_crdate")]
        [Display(Name = "DateCreated")]
        public virtual DateTime? DateCreated
        {
            get;
            set;
        }

        /// <summary>
        /// The creation time is kept as a string in its own column, apart from DateCreated.
        /// Combining the two into one moment therefore means parsing this text.
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "TimeCreated")]
        public virtual string TimeCreated
        {
            get;
            set;
        }

        [Column("sq_cruser")]
        [Display(Name = "CreatedByID")]
        public virtual string CreatedByID
        {
            get;
            set;
        }

        [Column("sq_amdate")]
        [Display(Name = "DateAmended")]
        public virtual DateTime? DateAmended
        {
            get;
            set;
        }

        [Column("sq_amtime")]
        [Display(Name = "TimeAmended")]
        public virtual string TimeAmended
        {
            get;
            set;
        }

        [Column("sq_amuser")]
        [Display(Name = "AmendedBy")]
        public virtual string AmendedBy
        {
            get;
            set;
        }

        [Column("hw_memo")]
        [Display(Name = "Notes")]
        public virtual string Notes
        {
            get;
            set;
        }

        /// <summary>
        /// A single CRMContact reference, not a collection, despite the plural name. No foreign-key
        /// property is declared in this class, and the reference is null unless EF Core loads it or
        /// a caller assigns it.
        /// </summary>
        public virtual CRMContact CRMContacts
        {
            get;
            set;
        }
    }
}
