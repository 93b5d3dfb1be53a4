/*
 * Pairs an int check state with an expiry date.
 */
using System;

namespace Elrarel.Web.Controllers.Model
{
    public class LocalUserWallet_CheckExpireDate
    {
        public int ChaeckState { get; set; }
        public DateTime ExpireDate { get; set; }
    }
}
