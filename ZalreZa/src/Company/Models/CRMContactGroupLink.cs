/*
 * Maps each row of table dmcontgrp to an Entity Framework Core entity that ties a contact to a
 * group by integer IDs. It has navigations to the CRMContact and CRMGroup entities, and RecordId
 * is the key.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Both the PrimaryKey attribute here and Key on RecordId name the key, so a key change must
    /// update both to keep them in agreement.
    /// </summary>
    [Table("dmcontgrp")]
    [PrimaryKey("RecordId")]
    public class CRMContactGroupLink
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
        [Column("contgrpid")]
        [Display(Name = "ContactGroupID")]
        public virtual int ContactGroupID { get; set; }
        [Column("contid")]
        [Display(Name = "ContactID")]
        public virtual int ContactID { get; set; }
        [Column("groupid")]
        [Display(Name = "GroupID")]
        public virtual int GroupID { get; set; }
        /// <summary>
        /// This class does not itself say which integer column backs this navigation or the
        /// CRMContact one.
        /// </summary>
        public virtual CRMGroup CRMGroup { get; set; }
        public virtual CRMContact CRMContact { get; set; }
    }
}
