/*
 * Maps the absoft table: each row holds a banking-software code with its display name, two
 * compatibility flags and up to three file locations. BankingSoftwareCode is the value that the
 * function, parameter, mapping and code-conversion tables carry. The declared key, however, is
 * RecordId, not the software code.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using ZalreZa.Helpers;

using Microsoft.EntityFrameworkCore;

using EntityFrameworkCore.Projectables;

namespace ZalreZa.OData.Company.Models
{
    [Table("absoft")]
    [PrimaryKey(nameof(RecordId))]
    public class CashbookEcbSoftwareName
    {
        [Column("id"), Key, Display(Name = "RecordId")]
        public virtual int RecordId { get; set; }

        [Column("datecreated"), Display(Name = "RecordCreationDate")]
        public virtual DateTime RecordCreationDate { get; set; }

        [Column("datemodified"), Display(Name = "RecordLastModifiedDate")]
        public virtual DateTime RecordLastModifiedDate { get; set; }

        [Column("state"), Display(Name = "RecordStatus")]
        public virtual short RecordStatus { get; set; }

        [Column("aw_bksoft"), Display(Name = "BankingSoftwareCode")]
        public virtual string BankingSoftwareCode { get; set; }

        [Column("aw_bsname"), Display(Name = "SoftwareName")]
        public virtual string SoftwareName { get; set; }

        /// <summary>
        /// The compatibility flags are nullable, so null is a third state distinct from false.
        /// </summary>
        [Column("aw_dos"), Display(Name = "DosCompatibleFlag")]
        public virtual bool? DosCompatibleFlag { get; set; }

        [Column("aw_win"), Display(Name = "WindowsCompatFlag")]
        public virtual bool? WindowsCompatFlag { get; set; }

        /// <summary>
        /// The locations are three fixed columns rather than a collection, so a fourth location
        /// would need its own property and column.
        /// </summary>
        [Column("aw_swpath1"), Display(Name = "FileLocation1")]
        public virtual string FileLocation1 { get; set; }

        [Column("aw_swpath2"), Display(Name = "FileLocation2")]
        public virtual string FileLocation2 { get; set; }

        [Column("aw_swpath3"), Display(Name = "FileLocation3")]
        public virtual string FileLocation3 { get; set; }
    }
}
