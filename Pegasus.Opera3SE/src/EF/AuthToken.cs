/*
 * Entity that stores one token set for a client machine, usage and environment: access and refresh
 * token strings, a lifetime value, issue and refresh times, token type and scope. Its MaxLength
 * attributes (64 or 256 characters) limit what validation accepts and size the columns.
 */
namespace Pegasus.Opera3SE.EF
{
    public class AuthToken
    {
        /// <summary>
        /// Database-generated identity key that is hidden from scaffolding, so it is left unset
        /// when a token is added.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Key]
        [System.ComponentModel.DataAnnotations.Schema.DatabaseGenerated(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.Identity)]
        [System.ComponentModel.DataAnnotations.ScaffoldColumn(false)]
        public int AuthTokenId { get; set; }

        /// <summary>
        /// Client machine identifier (a string unique to the client machine).
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(64)]
        public string Identity { get; set; }

        /// <summary>
        /// Client usage identifier, e.g. app name, e.g. web, stock-take, pos, dms etc.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(64)]
        public string Usage { get; set; }

        /// <summary>
        /// Environment identifier, true = sandbox, false - live.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public bool Sandbox { get; set; }

        /// <summary>
        /// Authentication token string.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public string AccessToken { get; set; }
        /// <summary>
        /// RefreshToken is the only string property without Required, so a row can be saved with no
        /// refresh token.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public string RefreshToken { get; set; }
        /// <summary>
        /// Required on a non-nullable int, bool or DateTime always passes validation because the
        /// value cannot be null. Zero or the default date is therefore accepted.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        public int ExpiresIn { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateTime IssuedAt { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateTime RefreshedAt { get; set; }
        /// <summary>
        /// TokenType is limited to 64 characters and Scope to 256, and both must be present.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(64)]
        public string TokenType { get; set; }
        [System.ComponentModel.DataAnnotations.Required]
        [System.ComponentModel.DataAnnotations.MaxLength(256)]
        public string Scope { get; set; }
    }
}
