/*
 * Entity for a user with a username of up to 20 characters, a password column of up to 200, and a
 * required role name.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Pegasus.Opera3SE.EF
{
    public class SAMUser
    {
        [Key, DatabaseGenerated(DatabaseGeneratedOption.Identity), ScaffoldColumn(false)]
        public int Id { get; set; }

        [Required, MaxLength(20)]
        public String Username { get; set; }

        [Required, MaxLength(200)]
        public String Password { get; set; }

        [Required]
        public String Rolename { get; set; }
    }
}
