using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Provides access to 'htrain' table
    /// </summary>
    [Table("htrain")]
    [PrimaryKey("TrainingCode")]
    public class PersonnelTraining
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
        /// Training code
        /// </summary>
        [Column("ht_code")]
        [Display(Name = "TrainingCode")]
        [Key]
        public virtual string TrainingCode { get; set; } // ht_code (Primary key)

        /// <summary>
        /// Description of the training course, stored in ht_desc. Rows are identified by
        /// TrainingCode, which PersonnelTrainingRecord.TrainingCode (hn_code) points to. That makes
        /// the description safe to change without breaking training records, while changing
        /// TrainingCode would leave those records unmatched. No length or Required attribute is
        /// declared, so null and width follow the database.
        /// </summary>
        [Column("ht_desc")]
        [Display(Name = "Description")]
        public virtual string Description { get; set; } // ht_desc

        /// <summary>
        /// ? Memo
        /// </summary>
        [Column("ht_memo")]
        [Display(Name = "TrainingMemo")]
        public virtual string TrainingMemo { get; set; } // ht_memo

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
        /// Child InnerJoin_htrtrn_htrain pointing to this entity (HtrtrnField.TrainingCode)
        /// </summary>
        public virtual ICollection<PersonnelTrainingRecord> PersonnelTrainingRecords { get; set; }

        #endregion
    }
}
