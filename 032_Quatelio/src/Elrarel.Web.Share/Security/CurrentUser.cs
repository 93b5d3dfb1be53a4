/*
 * Exposes the signed-in caller by reading claims from the current principal. CurrentUserInfo
 * copies the claims into a fresh UserInfo on each access, and UserInfo's constants name the claim
 * types it looks up.
 */
using System.Security.Claims;
using System.Security.Principal;
using System.Threading;
using System.Web;

namespace Elrarel.Web.Share.Security
{
    /// <summary>The signed-in user of the current request, read from the claims its token or cookie carries.</summary>
    public static class CurrentUser
    {
        /// <summary>
        /// HttpContext.Current is null outside a request, for example on a pool thread, so the
        /// thread's principal is used then.
        /// </summary>
        private static IPrincipal Principal => HttpContext.Current?.User ?? Thread.CurrentPrincipal;

        public static bool IsAuthenticated => Principal?.Identity?.IsAuthenticated == true;

        public static UserInfo CurrentUserInfo
        {
            get
            {
                // Callers get null here, not an empty UserInfo, when nobody is signed in.
                if (!IsAuthenticated)
                    return null;
                // A non-claims identity gives null here, so every claim field falls to 0 or null
                // while UserName still comes from Identity.Name.
                var identity = Principal.Identity as ClaimsIdentity;
                return new UserInfo
                {
                    UserName = Principal.Identity.Name,
                    UserId = ClaimInt(identity, UserInfo.UserIdClaim),
                    SecurityGroupId = ClaimInt(identity, UserInfo.SecurityGroupIdClaim),
                    PersonalityGroupId = ClaimInt(identity, UserInfo.PersonalityGroupIdClaim),
                    OfficeUsername = identity?.FindFirst(UserInfo.OfficeUsernameClaim)?.Value,
                    NationalId = identity?.FindFirst(UserInfo.NationalIdClaim)?.Value,
                    NationalCode = identity?.FindFirst(UserInfo.NationalCodeClaim)?.Value,
                    BirthDate = identity?.FindFirst(UserInfo.BirthDateClaim)?.Value,
                    CellPhone = identity?.FindFirst(UserInfo.CellPhoneClaim)?.Value
                };
            }
        }

        /// <summary>
        /// A missing claim or a non-numeric value yields 0, because TryParse sets the out value to
        /// 0 on failure. With duplicate claims, FindFirst uses only the first.
        /// </summary>
        private static int ClaimInt(ClaimsIdentity identity, string type)
        {
            int.TryParse(identity?.FindFirst(type)?.Value, out var value);
            return value;
        }
    }

    public class UserInfo
    {
        /// <summary>
        /// These are claim type strings, compared exactly when CurrentUserInfo reads the identity.
        /// </summary>
        public const string UserIdClaim = "UserId";
        public const string SecurityGroupIdClaim = "SecurityGroupId";
        public const string PersonalityGroupIdClaim = "PersonalityGroupId";
        public const string OfficeUsernameClaim = "OfficeUsername";
        public const string NationalIdClaim = "NationalId";
        public const string NationalCodeClaim = "NationalCode";
        public const string BirthDateClaim = "BirthDate";
        public const string CellPhoneClaim = "CellPhone";

        public int UserId { get; set; }
        public string UserName { get; set; }
        public int SecurityGroupId { get; set; }
        public int PersonalityGroupId { get; set; }
        public string OfficeUsername { get; set; }
        public string NationalId { get; set; }
        public string NationalCode { get; set; }
        public string BirthDate { get; set; }
        public string CellPhone { get; set; }
    }
}
