/*
 * Target for the token endpoint JSON. Json.NET matches property names such as access_token and
 * expires_in without regard to case, and Transport_MSGraph reads Access_token and Expires_in.
 */
namespace Pegasus.Opera3SE.ExternalMessaging
{
    class OAuth2TokenResponse
    {
        public string Token_type { get; set; }
        public string Scope { get; set; }
        public int Expires_in { get; set; }
        public int Ext_expires_in { get; set; }
        public string Access_token { get; set; }
        public string Refresh_token { get; set; }
        public string Id_token { get; set; }
    }
}
