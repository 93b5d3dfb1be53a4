/*
 * Plain data shapes for exchanges with a wallet service: a token response that carries its user, a
 * payment result, a bulk user registration request and its result, and a balance request and its
 * result. Each class holds only auto-properties and no logic. The result envelopes repeat the same
 * messages, result, status, success and sign layout. Property names use lowercase with
 * underscores, so renaming one changes the name a name-matching serializer reads or writes.
 */
using System;
using System.Collections.Generic;

namespace Elrarel.Customize.Zenritor.Models
{
    public class AccessTokenModel
    {
        public string access_token { get; set; }
        public int expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
        public string refresh_token { get; set; }
        /// <summary>
        /// The user profile arrives nested inside the token response, not as a separate object.
        /// </summary>
        public ZenritorUserModel user { get; set; }
    }
    public class ZenritorUserModel
    {
        public string national_id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string mobile_no { get; set; }

        /// <summary>
        /// Nullable, so a missing point or balance stays null instead of becoming 0.
        /// </summary>
        public int? point { get; set; }
        public int? balance { get; set; }
        public string username { get; set; }
        /// <summary>
        /// A DateTime here, while the registration model holds birthday as a plain string whose
        /// format nothing in these classes fixes.
        /// </summary>
        public DateTime? birthday { get; set; }
        public string address { get; set; }
        public int? gender { get; set; }
        public string avatar { get; set; }
        public string tel { get; set; }
    }
    /// <summary>
    /// Has no properties, so a details value carries only whether it is null or present.
    /// </summary>
    public class Details
    {
    }

    public class ZenritorPayResultDetailsModel
    {
        public ZenritorPayResutTargetUserModel target_user { get; set; }
        public int amount { get; set; }
        public Details details { get; set; }
        public string description { get; set; }
    }
    public class ZenritorPayResultModel
    {
        /// <summary>
        /// Items are untyped objects, unlike BalanceResultModel, whose messages have code, field
        /// and message.
        /// </summary>
        public List<object> messages { get; set; }
        public ZenritorPayResultDetailsModel result { get; set; }
        public int status { get; set; }
        public bool success { get; set; }
        public string sign { get; set; }
    }
    public class ZenritorPayResutTargetUserModel
    {
        public string identify { get; set; }
        public string national_id { get; set; }
    }

    #region Register
    public class ZenritorRegisterUsersModel
    {
        public List<ZenritorRegisterUserModel> users { get; set; }
    }

    public class ZenritorRegisterUserModel
    {
        public string first_name { get; set; }
        public string last_name { get; set; }
        public string mobile_no { get; set; }
        public string national_id { get; set; }
        public string birthday { get; set; }
        public string father_name { get; set; }
        /// <summary>
        /// A non-nullable int, so an unset gender is sent as 0, unlike the nullable gender on
        /// ZenritorUserModel.
        /// </summary>
        public int gender { get; set; }
        public string address { get; set; }
    }

    public class ZenritorRegisterUserResultDetailsModel
    {
        public List<object> inserted_users { get; set; }
        public List<object> not_inserted_users { get; set; }
        /// <summary>
        /// Updated users are plain strings, while inserted and not-inserted users are untyped
        /// objects.
        /// </summary>
        public List<string> updated_users { get; set; }
    }

    public class ZenritorRegisterUserResultModel
    {
        public List<object> messages { get; set; }
        public ZenritorRegisterUserResultDetailsModel result { get; set; }
        public int status { get; set; }
        public bool success { get; set; }
        public string sign { get; set; }
    }

    #endregion Register

    public class BalanceModel
    {
        public TargetUserModel target_user { get; set; }
    }

    public class TargetUserModel
    {
        public string identify { get; set; }
        public string national_id { get; set; }
        public string first_name { get; set; }
        public string last_name { get; set; }
    }
    public class BalanceResultModel
    {
        public List<BalanceMessageResultModel> messages { get; set; }
        /// <summary>
        /// Typed as object, so no shape is imposed on the balance result by this class.
        /// </summary>
        public object result { get; set; }
        public int status { get; set; }
        public bool success { get; set; }
        public string sign { get; set; }
    }
    public class BalanceMessageResultModel
    {
        public string code { get; set; }
        public string field { get; set; }
        public string message { get; set; }
    }

    public class BalanceResultDetailsModel
    {
        public TargetUserModel target_user { get; set; }
        public int? balance { get; set; }
        public int? point { get; set; }
    }
}
