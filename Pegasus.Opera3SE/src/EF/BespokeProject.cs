/*
 * Entity for a bespoke project row in the Core database. Data annotations set its column limits,
 * and DebuggerDisplay sets how it shows in the debugger.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;

namespace Pegasus.Opera3SE.EF
{
    [DebuggerDisplay("{ProjectCode,nq}/{ProjectName,nq} by {AuthorName,nq}")]
    public class BespokeProject
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required, MaxLength(36)]
        public string ProjectCode { get; set; }

        /// <summary>
        /// Not stored. It swaps each colon for a hyphen, so "A:B:1" becomes "A-B-1", and it throws
        /// if ProjectCode is null.
        /// </summary>
        [NotMapped]
        public string ProjectCodeForIO { get { return ProjectCode.Replace(":", "-"); } }

        [Required, MaxLength(64)]
        public string AuthorName { get; set; }

        [Required, MaxLength(64)]
        public string ProjectName { get; set; }

        [Required, MaxLength(64)]
        public string Check { get; set; }

        [Required, MaxLength(24)]
        public string Version { get; set; }

        /// <summary>
        /// Unlike the other text columns, this one is neither required nor limited in length.
        /// </summary>
        public string Dependencies { get; set; }

        [Required, MaxLength(255)]
        public string Contact { get; set; }

        [Required]
        public string Description { get; set; }

        [Required]
        public bool Enabled { get; set; }

        [Required]
        public int Sequence { get; set; }
    }
}
