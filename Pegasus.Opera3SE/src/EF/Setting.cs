using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Represents an individual setting within the multi-level configuration system, and as such is
    /// a simple POCO class with no behaviours.
    /// </summary>
    public class Setting
    {

        /// <summary>
        /// Identity key assigned by the database.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        /// <summary>
        /// Group and Item together name a setting, for example Opera.Licence and DataConnector.
        /// </summary>
        [Required, MaxLength(64)]
        public String Group { get; set; }

        [Required, MaxLength(64)]
        public String Item { get; set; }

        /// <summary>
        /// May be null; it has no length limit.
        /// </summary>
        public String Value { get; set; }

        /// <summary>
        /// Stored as a short, not a bool; non-zero marks a setting to be stored secured.
        /// </summary>
        [Required]
        public short Secured { get; set; }
    }
}
