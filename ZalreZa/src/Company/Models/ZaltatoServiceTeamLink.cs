using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text.Json.Serialization;
using Microsoft.EntityFrameworkCore;

namespace ZalreZa.OData.Company.Models
{
    /// <summary>
    /// Services teams, employee links to View as available teams
    /// </summary>
    [Table("dmengteam")]
    [PrimaryKey(nameof(RecordId))]
    public class ZaltatoServiceTeamLink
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

        /// <summary>File serial</summary>
        [Column("contid"), Display(Name = "dmengteamContactId")]
        public virtual int? dmengteamContactId { get;  set; }

        /// <summary>Service team code</summary>
        [Column("code"), Display(Name = "TeamCode")]
        public virtual string? TeamCode { get;  set; }
    }
}
