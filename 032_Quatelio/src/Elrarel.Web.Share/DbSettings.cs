/*
 * Turns a flat list of setting rows into typed configuration values: a caller fills the public
 * DbItems list, then reads named properties. Nearly every getter scans DbItems for the first row
 * whose SettingId equals a fixed number and converts that row's string Value into a string, bool,
 * int or list of ints. Nothing is cached, so each read reflects the list as it is at that moment.
 * When the row is missing, or for most getters its Value is null, empty or whitespace, a
 * hard-coded fallback is returned instead. One message getter builds another setting into its
 * fallback, ApiRef falls back to the application config file, and ApplicationName passes straight
 * through to shared GlobalParams state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;


namespace Elrarel.Web.Share
{
    using Elrarel.Share;
    using Elrarel.Share.Extensions;
    using System.Web.Http;

    /// <summary>
    /// Holds no state of its own apart from DbItems and a pass-through to GlobalParams. Whoever
    /// creates an instance must fill DbItems before reading any property; on an empty list every
    /// getter returns its fallback. Boolean switches use one rule throughout: true only for the
    /// exact, untrimmed string "1" (or a value that ToInt32 turns into 1, for the getters that
    /// convert first). A missing or blank row gives that property's fallback.
    /// </summary>
    public class DbSettings
    {
        #region PublicProperties

        /// <summary>
        /// Public and mutable. Every getter enumerates it with a linear FirstOrDefault scan, so
        /// lookup cost grows with the list length, and a row added or removed later changes the
        /// very next read. When two rows share a SettingId, the first in list order wins. Elements
        /// must be non-null because each lookup lambda reads p.SettingId, and assigning null to the
        /// field makes FirstOrDefault throw ArgumentNullException. List&lt;T&gt; enumeration throws
        /// InvalidOperationException if the list changes while a read is in progress on another
        /// thread.
        /// </summary>
        public List<SystemSettingModel> DbItems = new List<SystemSettingModel>();

        #region Clients

        /// <summary>
        /// Setting ID = 1. The wildcard fallback applies only when no row with this ID exists. A
        /// row that is present is returned with its Value untouched, whether blank or not, because
        /// this getter has no emptiness check.
        /// </summary>
        public string Client_PCPosClientVersion
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 1);
                return prop != null ? prop.Value : "4.0.0.*"; // go to last version
            }
        }


        #endregion

        #region UserRegisteration

        /// <summary>
        /// Setting ID = 2. Like the five other validation switches in this region, it defaults to
        /// true, so validation stays on unless a row holds a non-blank value other than "1". For
        /// example, Value "0" gives false and Value " " falls back to true. Value "1 " gives false,
        /// because the comparison is exact and not trimmed.
        /// </summary>
        public bool UserRegisteration_Web_ValidateNationalCode
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 2);
                // The blank check runs before the comparison, so an empty or whitespace Value is
                // treated like a missing row (fallback true) rather than being compared and read
                // as false.
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        /// <summary>
        /// Setting ID = 3. Same rules as ID 2: only the exact string "1" is true, any other
        /// non-blank text is false, and a missing or blank row yields true.
        /// </summary>
        public bool UserRegisteration_Web_ValidateMobileNo
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 3);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        /// <summary>
        /// Setting ID = 4. Same rules as IDs 2 and 3, with a fallback of true, but it reads its own
        /// row, so its value can differ from the web-side switch.
        /// </summary>
        public bool UserRegisteration_Service_ValidateNationalCode
        {
            get
            {
                // FirstOrDefault returns null when no row carries this ID, and that null is what
                // sends the code to the fallback branch.
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 4);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        /// <summary>
        /// Setting ID = 5. Independent of ID 4 even though the two are paired by name; each is read
        /// from its own row with a fallback of true.
        /// </summary>
        public bool UserRegisteration_Service_ValidateMobileNo
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 5);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        /// <summary>
        /// Setting ID = 6. Fallback true, exact "1" comparison, same pattern as IDs 2 to 5.
        /// </summary>
        public bool UserRegisteration_UTCMS_ValidateNationalCode
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 6);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        /// <summary>
        /// Setting ID = 7, the last of the six validation switches whose fallback is true rather
        /// than false.
        /// </summary>
        public bool UserRegisteration_UTCMS_ValidateMobileNo
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 7);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        #endregion

        #region App

        /// <summary>
        /// Setting ID = 8
        /// </summary>
        public string SupportContact
        {
            // Returns the stored text unchanged, including any leading or trailing spaces. Only a
            // missing or blank row gives the empty string, so this getter never returns null.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 8);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 76
        /// </summary>
        public string AppVersion
        {
            // The version is kept and returned as a string, not parsed here. An unset row yields
            // "0", so callers always get a non-null value.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 76);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "0";
            }
        }

        /// <summary>
        /// Setting ID = 77
        /// </summary>
        public bool AppIsAcitve
        {
            // Defaults to true, so the app counts as active when row 77 is missing or blank. Only
            // a non-blank Value other than exactly "1", such as "0", makes this false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 77);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        /// <summary>
        ///  Setting ID = 78
        /// </summary>
        public string AppDisabledMessge
        {
            // A non-blank row 78 is returned verbatim. Otherwise the result is a fixed message
            // with SMS_Ref appended through the AddMessageLine extension, so this getter also
            // performs the lookup for setting 13. Changing row 13 changes this fallback text as
            // well.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 78);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "در حال حاضر امکان استفاده از این اپلکیشن برای شما وجود ندارد ، فرایندهای خود را از طریق سایت زیر دنبال نمایید.".AddMessageLine(SMS_Ref);
            }
        }

        #endregion

        #region GuestLicense

        /// <summary>
        /// Setting ID = 9. From here on, most switches default to false: the feature reads as off
        /// until its row holds exactly "1".
        /// </summary>
        public bool GuestLicense_Accept
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 9);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 10. Fallback false; a row holding "true" or "yes" also reads as false,
        /// because only "1" matches.
        /// </summary>
        public bool GuestLicense_PayLicense
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 10);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        #endregion

        #region SMSSettings

        /// <summary>
        /// Setting ID = 11. Off by default, and an empty or whitespace row counts the same as a
        /// missing one.
        /// </summary>
        public bool SMS_UseProxy
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 11);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 12. Returned untrimmed when present; a blank or missing row gives the empty
        /// string, never null.
        /// </summary>
        public string SMS_Header
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 12);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// /// Setting ID = 13
        /// </summary>
        public string SMS_Ref
        {
            // Unlike the other string getters, a present value is trimmed: "  abc  " becomes
            // "abc". A whitespace-only value becomes the empty string instead of its raw spaces. A
            // missing row also gives the empty string, so the result is never null, and the
            // AppDisabledMessge fallback can append it directly.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 13);
                if (prop != null)
                    return prop.Value.IsNullOrEmptyOrWhiteSpace() ? "" : prop.Value.Trim();
                else
                    return "";
            }
        }

        #region CompanyLicensing

        /// <summary>
        /// Setting ID = 35
        /// </summary>
        public bool IsCompanyGradable
        {
            // Setting ID 35. False unless that row holds exactly "1"; blank counts as missing.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 35);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 70
        /// </summary>
        public bool IsCompanyActivityTypeUsedInPaymentCalculation
        {
            // Setting ID 70. Fallback false, same exact "1" rule as ID 35.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 70);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 64. One of the few switches outside the validation block whose fallback is
        /// true, so it stays on when row 64 is missing or blank. Only a stored non-blank value
        /// other than "1" turns it off.
        /// </summary>
        public bool LicenseCalcIssueExtendPriceViaUtcmsRequestType
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 64);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return true;
            }
        }

        #endregion


        #region CompanyLicensing

        /// <summary>
        /// Setting ID = 34
        /// </summary>
        public bool SMS_CompanyLicensingLackOfWalletCredit
        {
            // Each switch in this block reads its own row (34, 14, 15 and 16), and every one of
            // them is false unless its row holds exactly "1".
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 34);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        ///  Setting ID = 14
        /// </summary>
        public bool SMS_CompanyLicensingReject
        {
            // Row 14; falls back to false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 14);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        ///  Setting ID = 15
        /// </summary>
        public bool SMS_CompanyLicensingAccept
        {
            // Row 15; independent of row 14, so accept and reject flags can be on at the same time
            // if both rows hold "1".
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 15);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        ///  Setting ID = 16
        /// </summary>
        public bool SMS_CompanyLicensingIssue
        {
            // Row 16; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 16);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        #endregion

        #region TrafficLicensing

        /// <summary>
        ///  Setting ID = 17
        /// </summary>
        public bool SMS_TrafficLicensingIssue
        {
            // Row 17; false when missing or blank.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 17);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }
        /// <summary>
        ///  Setting ID = 18
        /// </summary>
        public bool SMS_TrafficLicensingReject
        {
            // Row 18; fallback false, exact "1" comparison.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 18);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        ///  Setting ID = 71
        /// </summary>
        public bool SMS_TrafficLicensingRejectUnpaidRequest
        {
            // Row 71, read separately from row 18, so the unpaid-request case has its own switch
            // with a fallback of false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 71);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        #endregion

        #region SMS

        /// <summary>
        ///  Setting ID = 74
        /// </summary>
        public bool SMS_DriverLicensingRejectUnpaidRequest
        {
            // Row 74. This block reads rows 74, 73 and 72 for three parallel unpaid-request
            // switches, each with a fallback of false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 74);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        ///  Setting ID = 73
        /// </summary>
        public bool SMS_VehicleLicensingRejectUnpaidRequest
        {
            // Row 73; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 73);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        ///  Setting ID = 72
        /// </summary>
        public bool SMS_CompanyLicensingRejectUnpaidRequest
        {
            // Row 72; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 72);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        #endregion

        #endregion

        #region Voucher

        /// <summary>
        /// Setting ID = 31
        /// </summary>
        public bool SMS_TrafficLicensingCancel
        {
            // Row 31; false unless that row holds exactly "1".
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 31);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }
        /// <summary>
        /// Setting ID = 36
        /// </summary>
        public bool Voucher_ValidateVehicleLicense
        {
            // Row 36. The five Voucher_Validate switches read rows 36 to 40, and every one falls
            // back to false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 36);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 37
        /// </summary>
        public bool Voucher_ValidateDriverLicense
        {
            // Row 37; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 37);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 38
        /// </summary>
        public bool Voucher_ValidateCompanyLicense
        {
            // Row 38; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 38);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 39
        /// </summary>
        public bool Voucher_ValidateVehicleDriverAssignment
        {
            // Row 39; fallback false, separate from the USSD variant in row 59.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 39);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 40
        /// </summary>
        public bool Voucher_ValidateCompanyVehicleAssignment
        {
            // Row 40; fallback false, separate from the USSD variant in row 60.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 40);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 59
        /// </summary>
        public bool Voucher_UssdValidateVehicleDriverAssignment
        {
            // Row 59; read independently of row 39, so the USSD check can be on while the general
            // one is off, or the other way round.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 59);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 60
        /// </summary>
        public bool Voucher_UssdValidateCompanyVehicleAssignment
        {
            // Row 60; fallback false, independent of row 40.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 60);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 61
        /// </summary>
        public List<int> Voucher_UssdValidateAccessCarCategories
        {
            // A present, non-blank row is converted by the MapAndCloneList<int> extension, whose
            // parsing rules decide which text formats are accepted.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 61);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.MapAndCloneList<int>();
                else
                {
                    // With no usable row, a new list is built on every read. A caller that adds or
                    // removes items therefore changes only its own copy and never what later reads
                    // return.
                    List<int> str = new List<int>();
                    // The upper bound is exclusive: i runs from 0 to 99, giving Count 100 with 99
                    // as the last element.
                    for (int i = 0; i < 100; i++)
                    {
                        str.Add(i);
                    }
                    return str;
                }
            }
        }

        /// <summary>
        /// Setting ID = 41
        /// </summary>
        public bool Voucher_SendErrorSms
        {
            // Row 41; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 41);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }
        #endregion

        #region WebConfig

        /// <summary>
        /// Setting ID = 19
        /// </summary>
        public string LicenseNumber_BaseLeftChars
        {
            // Row 19. Returns the raw characters stored, with no trimming, or the empty string
            // when unset, so callers get a non-null string.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 19);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 20
        /// </summary>
        public bool VehiclesAccess_AllToAll
        {
            // Row 20. This block of access switches (rows 20 to 24) all fall back to false, so
            // each stays off until its row holds exactly "1".
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 20);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 21
        /// </summary>
        public bool VehiclesAccess_OfficesToAll
        {
            // Row 21; fallback false, independent of row 20.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 21);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 22
        /// </summary>
        public bool VehiclesAccess_CompaniesToAll
        {
            // Row 22; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 22);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 23
        /// </summary>
        public bool VehiclesAccess_AllowWithoutLicensing
        {
            // Row 23; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 23);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 24
        /// </summary>
        public bool DriverAccess_AllowWithoutLicensing
        {
            // Row 24; the driver counterpart of row 23, with the same fallback of false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 24);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 69
        /// </summary>
        public bool CheckLicenseHistoryForIssueOrReNew
        {
            // Row 69; false when missing or blank.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 69);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        #endregion

        #region SSO

        /// <summary>
        /// Setting ID = 27
        /// </summary>
        public bool SSO_Enabled
        {
            // Row 27; false unless that row holds exactly "1".
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 27);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 28
        /// </summary>
        public string SSO_LoginPage
        {
            // Row 28. Falls back to a fixed relative page path, so callers always get a non-empty
            // string, even when the row exists but is blank.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 28);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "/login.aspx";
            }
        }

        /// <summary>
        /// Setting ID = 29
        /// </summary>
        public string Link_ForgotPass
        {
            // Row 29; blank or missing gives a fixed relative path, otherwise the stored text
            // exactly as written.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 29);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "/Elrarel/Users/ResetPassword.aspx";
            }
        }

        /// <summary>
        /// Setting ID = 30
        /// </summary>
        public string Link_Help
        {
            // Row 30; fallback is a fixed relative document path.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 30);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "/documents/help.pdf";
            }
        }

        #endregion

        #region ServicesConfig

        /// <summary>
        /// Setting ID = 32
        /// </summary>
        public string ApiRef
        {
            // When row 32 is missing or blank, the value comes from the ApiRef key of the
            // application config file's appSettings. ConfigurationManager.AppSettings returns null
            // for an absent key, so unlike the getters with literal fallbacks, this one can return
            // null.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 32);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return System.Configuration.ConfigurationManager.AppSettings["ApiRef"];
            }
        }

        /// <summary>
        /// Setting ID = 33
        /// </summary>
        public string UtcmsCartableServiceUrl
        {
            // Falls back to a fixed local address and port when row 33 is unset. A non-blank
            // stored value is used untouched, so any trailing slash or path in it reaches callers
            // as written.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 33);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "http://localhost:4000";
            }
        }

        /// <summary>
        /// Setting ID = 57
        /// </summary>
        public bool UtcmsCartableServiceIsEnable
        {
            // Row 57; fallback false, read independently of whether row 33 holds an address.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 57);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        #endregion


        /// <summary>
        /// Setting ID = 42
        /// </summary>
        public bool SMS_LicensingSucceedImport
        {
            // Row 42. This run of switches, rows 42 to 47, each falls back to false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 42);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 43
        /// </summary>
        public bool SMS_LicensingRejectImport
        {
            // Row 43; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 43);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 44
        /// </summary>
        public bool SMS_LicensingRejectRequest
        {
            // Row 44; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 44);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 45
        /// </summary>
        public bool SMS_LicensingPendingPaymentByUser
        {
            // Row 45; fallback false, separate from the service-side variant in row 46.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 45);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 46
        /// </summary>
        public bool SMS_LicensingPendingPaymentByService
        {
            // Row 46; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 46);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 47
        /// </summary>
        public bool SMS_LicensingIssued
        {
            // Row 47; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 47);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 48
        /// </summary>
        public bool SMS_DriverLicensingSucceedImport
        {
            // Row 48. Rows 48 to 53 mirror rows 42 to 47 for the driver variants; each reads its
            // own row and falls back to false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 48);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 49
        /// </summary>
        public bool SMS_DriverLicensingRejectImport
        {
            // Row 49; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 49);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 50
        /// </summary>
        public bool SMS_DriverLicensingRejectRequest
        {
            // Row 50; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 50);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 51
        /// </summary>
        public bool SMS_DriverLicensingPendingPaymentByUser
        {
            // Row 51; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 51);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 52
        /// </summary>
        public bool SMS_DriverLicensingPendingPaymentByService
        {
            // Row 52; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 52);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 53
        /// </summary>
        public bool SMS_DriverLicensingIssued
        {
            // Row 53; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 53);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 54
        /// </summary>
        public int Licensing_RejectPendingRequestAfetrPeriodDays
        {
            // A non-blank row 54 is converted by the ToInt32 extension, whose handling of
            // non-numeric text is decided there. An unset row yields 0.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 54);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// Setting ID = 75
        /// </summary>
        public int TrafficLicense_RejectPendingRequestAfetrPeriodDays
        {
            // Row 75, read separately from row 54; fallback 0.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 75);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// Setting ID = 55
        /// </summary>
        public int DriverLicensing_RejectPendingRequestAfetrPeriodDays
        {
            // Row 55; ToInt32 conversion with a fallback of 0.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 55);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// Setting ID = 111
        /// </summary>
        public bool TrafficLicense_AutoIssue
        {
            // Row 111; false unless exactly "1".
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 111);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 56
        /// </summary>
        public int CompanyLicensing_RejectPendingRequestAfetrPeriodDays
        {
            // Row 56; ToInt32 conversion with a fallback of 0, like rows 54, 55 and 75.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 56);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 0;
            }
        }

        /// <summary>
        /// Setting ID = 25
        /// </summary>
        public string TrafficLicense_AllowMaxDaysForInvalidRequests
        {
            // Returned as an uninterpreted string with the fallback "1Y"; no parsing happens in
            // this getter.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 25);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "1Y";
            }
        }

        /// <summary>
        /// Setting ID = 124
        /// </summary>
        public string MapProveder_NeshanMapApikey
        {
            // Row 124; yields the empty string rather than null when no key is stored.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 124);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 125
        /// </summary>
        public string MapProveder_NeshanServiceApikey
        {
            // Row 125; read separately from row 124, and empty when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 125);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 26
        /// </summary>
        public string TrafficLicense_AllowMaxDaysForValidRequests
        {
            // Row 26; same fallback text as row 25, but each reads its own row.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 26);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "1Y";
            }
        }

        /// <summary>
        /// Setting ID = 112
        /// </summary>
        public bool TrafficLicense_IsCheckUtcmsLicenseExpiry
        {
            // Row 112; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 112);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 113
        /// </summary>
        public bool TrafficLicense_IsCheckSymfa
        {
            // Row 113; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 113);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value == "1";
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 114
        /// </summary>
        public string TrafficLicense_IncludedPeriods
        {
            // Row 114. The fallback string "DWMY" is returned as is; any meaning of its letters is
            // decided by callers.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 114);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "DWMY";
            }
        }

        /// <summary>
        /// Setting ID = 58
        /// </summary>
        public int LicensingSipaadPeriodYear
        {
            // Row 58; converted with ToInt32, and 1 rather than 0 when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 58);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 63
        /// </summary>
        public bool LicensingSipaadIsCalcPriceYearly
        {
            // Compared after ToInt32 conversion rather than as a string, so which texts count as 1
            // depends on that extension's parsing. With a missing or blank row the result is true.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 63);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return true;
            }
        }

        /// <summary>
        /// Setting ID = 62
        /// </summary>
        public bool LicensingIsActiveSipaadPeriodYear
        {
            // Row 62; the same ToInt32 comparison as row 63, but with a fallback of false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 62);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 66
        /// </summary>
        public string AppDownloadBazaarLink
        {
            // Row 66; empty string when unset, never null.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 66);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        ///  Setting ID = 65
        /// </summary>
        public string AppDownloadDirectLink
        {
            // Row 65; empty string when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 65);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 67
        /// </summary>
        public string AppDownloadMayketLink
        {
            // Row 67; empty string when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 67);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 68
        /// </summary>
        public string AppDownloadSibcheLink
        {
            // Row 68; empty string when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 68);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 115
        /// </summary>
        public bool Login_LoginOptionsEnabled
        {
            // Row 115. This and the login switches below go through ToInt32 before comparing with
            // 1, and fall back to false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 115);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 116
        /// </summary>
        public bool Login_LoginOptionSSOLinkEnabled
        {
            // Row 116; ToInt32 comparison, fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 116);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 117
        /// </summary>
        public bool Login_LoginOptionDolatEnabled
        {
            // Row 117; ToInt32 comparison, fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 117);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Not backed by DbItems. Both accessors go straight to GlobalParams.ApplicationName, a
        /// member reached through the type name, so setting it on one DbSettings instance changes
        /// what every instance, and every other reader of GlobalParams, sees.
        /// </summary>
        public string ApplicationName
        {
            get { return GlobalParams.ApplicationName; }
            set { GlobalParams.ApplicationName = value; }
        }

        /// <summary>
        /// Setting ID = 118
        /// </summary>
        public string Login_LoginOptionSSOLink
        {
            // Row 118; the stored text untouched, or the empty string when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 118);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 119
        /// </summary>
        public string Login_LoginOptionSSOLinkName
        {
            // Row 119; empty string when unset.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 119);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 120
        /// </summary>
        public bool Login_AnnonceEnabled
        {
            // Row 120; ToInt32 comparison, fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 120);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 121
        /// </summary>
        public string Login_AnnonceContent
        {
            // Row 121; the stored content verbatim, or the empty string.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 121);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value;
                else
                    return "";
            }
        }

        /// <summary>
        /// Setting ID = 122
        /// </summary>
        public bool Login_AppsDownContainerEnabled
        {
            // Row 122; ToInt32 comparison, fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 122);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 123
        /// </summary>
        public bool Login_LoginSSOTypeEnabled
        {
            // Row 123; ToInt32 comparison, fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 123);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 126
        /// </summary>
        public int ValidatingServiceCache_Shahkar_ReInquiry_AfterSomeDays_IfResultValid
        {
            // Row 126, fallback 180. In this block each IfResultValid getter has a longer fallback
            // and each IfResultNotValid getter falls back to 1, for example 180 versus 1 here.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 126);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 180;
            }
        }

        /// <summary>
        /// Setting ID = 127
        /// </summary>
        public int ValidatingServiceCache_Shahkar_ReInquiry_AfterSomeDays_IfResultNotValid
        {
            // Row 127; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 127);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 128
        /// </summary>
        public int ValidatingServiceCache_SabtAhval_ReInquiry_AfterSomeDays_IfResultValid
        {
            // Row 128; fallback 180.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 128);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 180;
            }
        }

        /// <summary>
        /// Setting ID = 129
        /// </summary>
        public int ValidatingServiceCache_SabtAhval_ReInquiry_AfterSomeDays_IfResultNotValid
        {
            // Row 129; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 129);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 130
        /// </summary>
        public int ValidatingServiceCache_SabtSherkat_ReInquiry_AfterSomeDays_IfResultValid
        {
            // Row 130; fallback 90.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 130);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 90;
            }
        }

        /// <summary>
        /// Setting ID = 131
        /// </summary>
        public int ValidatingServiceCache_SabtSherkat_ReInquiry_AfterSomeDays_IfResultNotValid
        {
            // Row 131; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 131);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 131
        /// </summary>
        public int ValidatingServiceCache_Symfa_ReInquiry_AfterSomeDays_IfResultValid
        {
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 131);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 90;
            }
        }

        /// <summary>
        /// Setting ID = 132
        /// </summary>
        public int ValidatingServiceCache_Symfa_ReInquiry_AfterSomeDays_IfResultNotValid
        {
            // Row 132; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 132);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 133
        /// </summary>
        public int ValidatingServiceCache_SabtAsnad_ReInquiry_AfterSomeDays_IfResultValid
        {
            // Row 133; fallback 270, the second longest in this block.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 133);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 270;
            }
        }

        /// <summary>
        /// Setting ID = 134
        /// </summary>
        public int ValidatingServiceCache_SabtAsnad_ReInquiry_AfterSomeDays_IfResultNotValid
        {
            // Row 134; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 134);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 135
        /// </summary>
        public int ValidatingServiceCache_Post_ReInquiry_AfterSomeDays_IfResultValid
        {
            // The 780 fallback works out as 2 × 360 + 60, so the years in that figure count 360
            // days each.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 135);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 780; //2year + 60days
            }
        }

        /// <summary>
        /// Setting ID = 136
        /// </summary>
        public int ValidatingServiceCache_Post_ReInquiry_AfterSomeDays_IfResultNotValid
        {
            // Row 136; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 136);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 137
        /// </summary>
        public int ValidatingServiceCache_Siam_AfterSomeDays_IfResultValid
        {
            // Row 137; fallback 180.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 137);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 180;
            }
        }

        /// <summary>
        /// Setting ID = 138
        /// </summary>
        public int ValidatingServiceCache_Siam_AfterSomeDays_IfResultNotValid
        {
            // Row 138; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 138);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 139
        /// </summary>
        public int ValidatingServiceCache_Naja_AfterSomeDays_IfResultValid
        {
            // Row 139; fallback 180.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 139);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 180;
            }
        }

        /// <summary>
        /// Setting ID = 140
        /// </summary>
        public int ValidatingServiceCache_Naja_AfterSomeDays_IfResultNotValid
        {
            // Row 140; fallback 1.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 140);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32();
                else
                    return 1;
            }
        }

        /// <summary>
        /// Setting ID = 141
        /// </summary>
        public bool GSB_Shahkar_IsActive
        {
            // Row 141. These switches, rows 141 to 144, convert with ToInt32, compare with 1, and
            // fall back to false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 141);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 142
        /// </summary>
        public bool GSB_Symfa_IsActive
        {
            // Row 142; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 142);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 143
        /// </summary>
        public bool GSB_SabtSherkat_IsActive
        {
            // Row 143; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 143);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }

        /// <summary>
        /// Setting ID = 144
        /// </summary>
        public bool GSB_SabtAhval_IsActive
        {
            // Row 144; fallback false.
            get
            {
                var prop = DbItems.FirstOrDefault(p => p.SettingId == 144);
                if (prop != null && !prop.Value.IsNullOrEmptyOrWhiteSpace())
                    return prop.Value.ToInt32() == 1;
                else
                    return false;
            }
        }
        #endregion
    }
}
