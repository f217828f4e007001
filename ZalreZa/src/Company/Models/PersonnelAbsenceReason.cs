using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Provides access to 'hsreas' table
    /// </summary>
    [Table("hsreas")]
    [PrimaryKey("ReasonCode")]
    public class PersonnelAbsenceReason
    {
        #region Column Mappings

        /// <summary>
        /// Unique record id (range: 100,000 thru 2,147,483,647)
        /// </summary>
        [Column("id")]
        [Display(Name = "RecordId")]
        public virtual int RecordId { get; set; } // id

        /// <summary>
        /// The date and time at which the current record was created (format dd/mm/yyyy hh:mm:ss)
        /// </summary>
        [Column("datecreated")]
        [Display(Name = "RecordCreationDate")]
        public virtual System.DateTime RecordCreationDate { get; set; } // datecreated

        /// <summary>
        /// The date and time at which the current record was last modified (format dd/mm/yyyy hh:mm:ss)
        /// </summary>
        [Column("datemodified")]
        [Display(Name = "RecordLastModifiedDate")]
        public virtual System.DateTime RecordLastModifiedDate { get; set; } // datemodified

        /// <summary>
        /// This field indicates the current status of the record, thus enabling it to be effectively managed. A value of '0' represents an 'active' record with no kind of restrictions, while values '1' thru '16' indicate a number of progressively more restricted states, ending with '16', in which access to the record is totally forbidden (range: 0 thru 32,767)
        /// </summary>
        [Column("state")]
        [Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; } // state

        /// <summary>
        /// ReasonCode
        /// </summary>
        [Column("hs_code")]
        [Display(Name = "ReasonCode")]
        [Key]
        public virtual string ReasonCode { get; set; } // hs_code (Primary key)

        /// <summary>
        /// Short description of the absence reason, stored in hs_desc. This table is keyed by
        /// ReasonCode rather than RecordId, so the description is only a label. Editing it leaves
        /// linked PersonnelAbsenceRecords attached, because they join on the code. No length or
        /// Required attribute is declared, so null and the column width are left to the database.
        /// </summary>
        [Column("hs_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; } // hs_desc

        /// <summary>
        /// Longer notes for the reason, stored in hs_memo. The property and Display name
        /// (ReasonMemo) differ from the column name, and only the Column attribute ties them
        /// together. Removing that attribute would make Entity Framework look for a column named
        /// ReasonMemo. The value may be null.
        /// </summary>
        [Column("hs_memo")]
        [Display(Name = "ReasonMemo")]
        public virtual string ReasonMemo { get; set; } // hs_memo

        /// <summary>
        /// Date of entry generation
        /// </summary>
        [Column("sq_crdate")]
        [Display(Name = "CreationDate")]
        public virtual DateTime? CreationDate { get; set; } // sq_crdate

        /// <summary>
        /// Time of entry generation
        /// </summary>
        [Column("sq_crtime")]
        [Display(Name = "CreationTime")]
        public virtual string CreationTime { get; set; } // sq_crtime

        /// <summary>
        /// User who generated entry
        /// </summary>
        [Column("sq_cruser")]
        [Display(Name = "CreationUser")]
        public virtual string CreationUser { get; set; } // sq_cruser

        /// <summary>
        /// Date of last amendment
        /// </summary>
        [Column("sq_amdate")]
        [Display(Name = "AmendmentDate")]
        public virtual DateTime? AmendmentDate { get; set; } // sq_amdate

        /// <summary>
        /// Time of last amendment
        /// </summary>
        [Column("sq_amtime")]
        [Display(Name = "AmendmentTime")]
        public virtual string AmendmentTime { get; set; } // sq_amtime

        /// <summary>
        /// User who made last amendment
        /// </summary>
        [Column("sq_amuser")]
        [Display(Name = "AmendmentUser")]
        public virtual string AmendmentUser { get; set; } // sq_amuser

        #endregion

        #region Reverse Navigation Properties

        /// <summary>
        /// Child InnerJoin_hsathi_hsreas pointing to this entity (HsathiField.ReasonCode)
        /// </summary>
        public virtual ICollection<PersonnelAbsenceRecord> PersonnelAbsenceRecords { get; set; }

        #endregion
    }
}
