/*
 * Maps table dmcontprps to an Entity Framework Core entity holding one consent record for a
 * contact and a processing purpose code. It records when consent was given and by whom, optional
 * withdrawal details, an optional special condition code and free-text details. Navigations reach
 * the contact entity and the processing purpose and special condition entities.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    [Table("dmcontprps")]
    [PrimaryKey("RecordId")]
    public class CRMContactProcessingPurpose
    {
        [Column("id")]
        [Key]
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
        [Column("contid")]
        [Display(Name = "ContactID")]
        public virtual int ContactID { get; set; }
        [Column("procprps")]
        [Display(Name = "ProcessingPurposeCode")]
        public virtual string ProcessingPurposeCode { get; set; }
        [Column("reviewdate")]
        [Display(Name = "ReviewDate")]
        public virtual DateTime ReviewDate { get; set; }
        /// <summary>
        /// ConsentGivenDate, ReviewDate and ConsentGivenRecordedByID are non-nullable, so a NULL in
        /// those columns fails when EF Core reads the row. ConsentGivenByID and the withdrawal
        /// columns accept NULL.
        /// </summary>
        [Column("cnsntgdate")]
        [Display(Name = "ConsentGivenDate")]
        public virtual DateTime ConsentGivenDate { get; set; }
        [Column("cnsntgby")]
        [Display(Name = "ConsentGivenByID")]
        public virtual int? ConsentGivenByID { get; set; }
        [Column("cnsntgrec")]
        [Display(Name = "ConsentGivenRecordedByID")]
        public virtual int ConsentGivenRecordedByID { get; set; }
        /// <summary>
        /// All three withdrawal fields are nullable, so a row can carry a given consent with no
        /// withdrawal values at all.
        /// </summary>
        [Column("cnsntwdate")]
        [Display(Name = "ConsentWithdrawnDate")]
        public virtual DateTime? ConsentWithdrawnDate { get; set; }
        [Column("cnsntwby")]
        [Display(Name = "ConsentWithdrawnByID")]
        public virtual int? ConsentWithdrawnByID { get; set; }
        [Column("cnsntwrec")]
        [Display(Name = "ConsentWithdrawnRecordedByID")]
        public virtual int? ConsentWithdrawnRecordedByID { get; set; }
        [Column("speccnd")]
        [Display(Name = "SpecialConditionCode")]
        public virtual string SpecialConditionCode { get; set; }
        [Column("details")]
        [Display(Name = "Details")]
        public virtual string Details { get; set; }
        /// <summary>
        /// These navigations sit beside the string code columns, and this class does not itself
        /// declare which column backs each one.
        /// </summary>
        public virtual CRMContact CRMContact { get; set; }
        public virtual CRMGDPRSpecialCondition CRMGDPRSpecialCondition { get; set; }
        public virtual CRMGDPRProcessingPurpose CRMGDPRProcessingPurpose { get; set; }
    }
}
