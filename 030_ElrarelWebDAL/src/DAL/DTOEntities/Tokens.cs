/*
 * Holds an issued token string with its owner and a nullable expiry; nothing here checks the
 * expiry against the clock.
 */
#region

using System;

#endregion

namespace Elrarel.Web.DAL
{
    public class Tokens
    {
        public int TokenId { get; set; }
        public string Token { get; set; }
        public DateTime? TokenExpireDateTime { get; set; }
        public string UserName { get; set; }
        public int? UserId { get; set; }
        public DateTime? CreateDate { get; set; }
        public bool? IsDeleted { get; set; }
        public string CodeMapper { get; set; }
    }
}
