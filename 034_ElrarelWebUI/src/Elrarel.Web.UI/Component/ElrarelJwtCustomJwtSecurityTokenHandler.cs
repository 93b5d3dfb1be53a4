/*
 * Adds a database check to JWT validation. Once the base handler accepts a token with an
 * authenticated identity, it looks for a Tokens row matching that user name whose
 * TokenExpireDateTime is at or before the token's ValidTo in local time. If no such row exists it
 * returns null. If the first validation throws, base validation runs again and any exception from
 * that call propagates.
 */
using System;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Security.Claims;
using Elrarel.Web.DAL;
using Elrarel.Web.Controllers.Controllers;
using Elrarel.Share;
using Microsoft.IdentityModel.Tokens;

namespace Elrarel.Web.UI.Component
{
    public class ElrarelJwtCustomJwtSecurityTokenHandler : JwtSecurityTokenHandler
    {
        static ElrarelEntities DbInstance
        {
            get
            {
                ElrarelEntities elrarelEntities = new ElrarelEntities();
                return elrarelEntities;
            }
        }

        public override ClaimsPrincipal ValidateToken(string token, TokenValidationParameters validationParameters, out SecurityToken validatedToken)
        {
            try
            {
                var principal = base.ValidateToken(token, validationParameters, out validatedToken);
                if (principal.Identity.IsAuthenticated)
                {
                    var identity = principal.Identity as ClaimsIdentity;
                    var userName = identity.Name;
                    var validTo = validatedToken.ValidTo.ToLocalTime();

                    // Each DbInstance read builds a new ElrarelEntities, and AsNoTracking reads
                    // without change tracking. Example: a token with ValidTo 12:00 local passes
                    // only if the user has a row expiring at 12:00 or earlier.
                    var existUserToken = DbInstance.Tokens.AsNoTracking().Any(p => p.UserName == userName && p.TokenExpireDateTime <= validTo);
                    if (!existUserToken)
                        return null;


                    return principal;
                }

                return principal;
            }
            catch (Exception ex)
            {
                return base.ValidateToken(token, validationParameters, out validatedToken);
            }


        }
    }
}
