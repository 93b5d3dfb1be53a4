// Stand-in for Microsoft.Owin.Security.Jwt (JwtBearerAuthenticationOptions and Owin's
// UseJwtBearerAuthentication; with it Microsoft.Owin.Security.OAuth's bearer handler), package not
// served here. Reads "Authorization: Bearer <token>" and validates the token with the configured
// TokenHandler (System.IdentityModel.Tokens.Jwt's JwtSecurityTokenHandler or a subclass) and
// TokenValidationParameters. A missing, invalid or refused token (handler throws or returns null)
// leaves the request anonymous.
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Jwt;

namespace Microsoft.Owin.Security.Jwt
{
    /// <summary>
    /// Unlike Katana's, these options have no Provider or AllowedAudiences. A token can therefore
    /// come only from the Authorization header, and it is checked only through
    /// TokenValidationParameters.
    /// </summary>
    public class JwtBearerAuthenticationOptions : AuthenticationOptions
    {
        public const string DefaultAuthenticationType = "Bearer";

        public JwtBearerAuthenticationOptions()
            : base(DefaultAuthenticationType)
        {
        }

        /// <summary>Validates the token; defaults to a plain JwtSecurityTokenHandler.</summary>
        public JwtSecurityTokenHandler TokenHandler { get; set; }

        public TokenValidationParameters TokenValidationParameters { get; set; }
    }

    internal sealed class JwtBearerAuthenticationMiddleware : AuthenticationMiddleware
    {
        public JwtBearerAuthenticationMiddleware(JwtBearerAuthenticationOptions options)
            : base(options)
        {
            if (options.TokenValidationParameters == null)
                throw new ArgumentException("JwtBearerAuthenticationOptions.TokenValidationParameters is required.", nameof(options));
            if (options.TokenHandler == null)
                options.TokenHandler = new JwtSecurityTokenHandler();
            // identities made from a token carry the middleware's type (e.g. "JWT")
            var parameters = options.TokenValidationParameters.Clone();
            if (string.IsNullOrEmpty(parameters.AuthenticationType))
                parameters.AuthenticationType = options.AuthenticationType;
            ValidationParameters = parameters;
        }

        private JwtBearerAuthenticationOptions JwtOptions => (JwtBearerAuthenticationOptions)Options;

        internal TokenValidationParameters ValidationParameters { get; }

        public override string ChallengeScheme => "Bearer";

        protected internal override AuthenticationTicket AuthenticateCore(IOwinContext context)
        {
            var header = context.Request.Headers?["Authorization"];
            if (string.IsNullOrEmpty(header))
                return null;
            header = header.Trim();
            const string scheme = "Bearer ";
            if (!header.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                return null;
            var token = header.Substring(scheme.Length).Trim();
            if (token.Length == 0)
                return null;

            ClaimsPrincipal principal;
            try
            {
                var handler = JwtOptions.TokenHandler;
                if (!handler.CanReadToken(token))
                    return null;
                principal = handler.ValidateToken(token, ValidationParameters, out _);
            }
            catch (Exception)
            {
                return null;
            }
            var identity = principal?.Identity as ClaimsIdentity;
            if (identity == null || !identity.IsAuthenticated)
                return null;
            // Katana's JwtFormat fills the ticket's IssuedUtc and ExpiresUtc from the token's
            // ValidFrom and ValidTo. Here the properties stay empty.
            return new AuthenticationTicket(identity, new AuthenticationProperties());
        }
    }
}

namespace Owin
{
    public static class JwtBearerAuthenticationExtensions
    {
        public static IAppBuilder UseJwtBearerAuthentication(this IAppBuilder app, JwtBearerAuthenticationOptions options)
        {
            if (app == null) throw new ArgumentNullException(nameof(app));
            if (options == null) throw new ArgumentNullException(nameof(options));
            return app.Use(new JwtBearerAuthenticationMiddleware(options));
        }
    }
}
