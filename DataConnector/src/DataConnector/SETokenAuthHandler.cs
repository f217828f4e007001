/*
 * Authenticates requests from a Basic Authorization header. It decodes the header payload as UTF-8
 * and, when UserSecurityHelpers.TokenCheck accepts the whole decoded string, issues a ticket whose
 * Name claim is that string. Every other case returns NoResult, leaving the decision to other
 * schemes or to authorization.
 */
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System.Security.Claims;
using System.Text.Encodings.Web;

namespace DataConnector
{
    public class SETokenAuthSchemeHandler : AuthenticationHandler<SETokenAuthSchemeOptions>
    {
        public SETokenAuthSchemeHandler(IOptionsMonitor<SETokenAuthSchemeOptions> options,
            ILoggerFactory logger, UrlEncoder encoder) : base(options, logger, encoder) { }

        protected override async Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            // With DummyMode set, no header is read and no identity is produced.
            if (Options.DummyMode)
            {
                return AuthenticateResult.NoResult();
            }

            var headers = Context.Request.Headers;

            var authenticatedUser = string.Empty;

            if (headers.ContainsKey("Authorization"))
            {
                var authHeader = headers["Authorization"].ToString();
                if (authHeader.StartsWith("Basic "))
                {
                    // The full decoded text is checked and used as the name; it is not split into
                    // a user and a password.
                    var basicAuthBase64Encoded = authHeader.Substring("Basic ".Length);
                    byte[] base64EncodedBytes = Base64UrlTextEncoder.Decode(basicAuthBase64Encoded);
                    var basicAuth = System.Text.Encoding.UTF8.GetString(base64EncodedBytes);
                    if (UserSecurityHelpers.TokenCheck(basicAuth))
                    {
                        authenticatedUser = basicAuth;
                    }
                }
            }

            // An empty decoded payload stays unauthenticated even if the token check passed.
            if (!string.IsNullOrEmpty(authenticatedUser))
            {
                var claims = new[] { new Claim(ClaimTypes.Name, authenticatedUser) };
                // The authentication type "basic" matches the prefix TokenCheck uses, so later
                // permission checks on this identity hit the same cache entry.
                var identity = new ClaimsIdentity(claims, "basic");
                var claimsPrincipal = new ClaimsPrincipal(identity);
                var ticket = new AuthenticationTicket(claimsPrincipal, Scheme.Name);
                return AuthenticateResult.Success(ticket);
            }

            return AuthenticateResult.NoResult();
        }
    }

    public class SETokenAuthSchemeOptions : AuthenticationSchemeOptions
    {
        public bool DummyMode { get; set; }
    }
}
