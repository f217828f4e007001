/*
 * Entity for one extra log record. Each row has a database-generated key, a date, an optional key
 * string of at most 36 characters, required command and results text, and optional parameter text.
 */
using System;

namespace Pegasus.Opera3SE.EF
{
    public class AdditionalLogEntry
    {
        /// <summary>
        /// Id is generated by the database on insert and hidden from scaffolded forms, so new
        /// entries should leave it unset.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        [System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
        public int Id { get; set; }

        /// <summary>
        /// DataType.Date is only a display and editing hint, so the property still holds a full
        /// DateTime.
        /// </summary>
        [System.ComponentModel.DataAnnotations.DataType(System.ComponentModel.DataAnnotations.DataType.Date)]
        public DateTime Datestamp { get; set; }

        [System.ComponentModel.DataAnnotations.MaxLength(36)]
        public string Keys { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string Command { get; set; }

        public string Params { get; set; }

        [System.ComponentModel.DataAnnotations.Required]
        public string Results { get; set; }  
    }
}
