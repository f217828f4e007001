/*
 * Entity for a primary session token: two 36-character values mapped to a user type and name. It
 * has an optional expiry date, optional address and Windows user locks, and flags for concurrent
 * and DataConnector use.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    public class PrimarySessionToken
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required, MaxLength(36)]
        public String Data1 { get; set; }

        [Required, MaxLength(36)]
        public String Data2 { get; set; }

        [Required, MaxLength(32)]
        public String MapToUserType { get; set; }

        [Required, MaxLength(32)]
        public String MapToUserName { get; set; }

        /// <summary>
        /// Nullable, so a token may be stored with no expiry date.
        /// </summary>
        [DataType(DataType.Date)]
        public Nullable<DateTime> ExpiryDate { get; set; }

        [Required]
        public bool Enabled { get; set; }

        [MaxLength(64)]
        public String AddressLock { get; set; }

        [MaxLength(64)]
        public String WindowsUserLock { get; set; }

        public String Notes { get; set; }

        /// <summary>
        /// Like Enabled, this is not nullable, so it is false when not set.
        /// </summary>
        public bool ConcurrentUse { get; set; }

        public bool DataConnectorUse { get; set; }
    }
}
