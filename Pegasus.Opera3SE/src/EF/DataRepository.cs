using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace Pegasus.Opera3SE.EF
{
    /// <summary>
    /// Represents a repository of Opera data (though in future could support other ERPs) from which we can select data for use
    /// for templating, scheduled commands, custom commands, or as a datasource for API Gateway.
    /// </summary>
    [DebuggerDisplay("{Purpose,nq}/{Keys,nq} is {State,nq} ({StateLockedBy,nq})")]
    public class DataRepository
    {
        /// <summary>
        /// Identity key assigned by the database; never set it on insert.
        /// </summary>
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required, MaxLength(16)]
        public String Purpose { get; set; }

        /// <summary>
        /// Paired with Purpose to pick a repository, and limited to 16 characters.
        /// </summary>
        [Required, MaxLength(16)]
        public String Keys { get; set; }

        [Required, MaxLength(128)]
        public String SqlServerName { get; set; }

        [Required, MaxLength(128)]
        public String SqlDatabaseName { get; set; }

        /// <summary>
        /// When false, SqlUserName and SqlPassword are the only credentials given for the
        /// connection.
        /// </summary>
        [Required]
        public bool UseSqlSecurity { get; set; }

        [MaxLength(128)]
        public String SqlUserName { get; set; }

        /// <summary>
        /// Stored as given in this column, with no encryption applied here.
        /// </summary>
        [MaxLength(128)]
        public String SqlPassword { get; set; }

        [MaxLength(256)]
        public String Path { get; set; }
        
        [MaxLength(256)]
        public String Common { get; set; }

        /// <summary>
        /// Required integer; it sets the order in which repositories are upgraded.
        /// </summary>
        [Required]
        public int UpgradePriority { get; set; }

        /// <summary>
        /// Idle -
        /// Locked - by a Task (e.g. upgrade)
        /// Unborn - exists in .config but not validated yet
        /// Failed - validation process failed
        /// </summary>
        [Required, MaxLength(16)]
        public String State { get; set; }

        public String StateDescription { get; set; }

        /// <summary>
        /// Names the task holding the lock; left empty unless State is Locked.
        /// </summary>
        [MaxLength(64)]
        public String StateLockedBy { get; set; }
    }
}
