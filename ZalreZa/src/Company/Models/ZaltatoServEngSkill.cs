using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Employee skill record
    /// </summary>
    [Table("dmengskill")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoServEngSkill
    {
        /// <summary>Serial</summary>
        [Column("id"), Display(Name = "RecordId"), Key]
        public virtual int RecordId { get;  set; }

        /// <summary>Record creation date/time</summary>
        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get;  set; }

        /// <summary>Record last modified date/time</summary>
        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get;  set; }

        /// <summary>Record state</summary>
        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get;  set; }

        /// <summary>Serial reference</summary>
        [Column("contid"), Display(Name = "dmengskillContactId")]
        public virtual int? dmengskillContactId { get;  set; }

        /// <summary>Skill code</summary>
        [Column("code"), Display(Name = "dmengskillSkillCode")]
        public virtual string? dmengskillSkillCode { get;  set; }

        /// <summary>Employee skill rating</summary>
        [Column("skillrate"), Display(Name = "SkillRating")]
        public virtual decimal? SkillRating { get;  set; }

    }
}
