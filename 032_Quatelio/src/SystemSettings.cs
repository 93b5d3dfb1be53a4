/*
 * Exposes application settings as static properties that read ConfigurationManager.AppSettings on
 * every access, with no caching, so each read reflects the currently loaded configuration.
 * Settings fall into plain strings, parsed numbers and boolean switches, each with its own rule
 * for a missing key. Two static members, the internal token list and DbSettingItems, hold shared
 * process-wide state rather than configuration.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using Elrarel.Share.Extensions;
using Elrarel.Web.Share.ExtensionMethods;
using Elrarel.Web.Share.Models;

namespace Elrarel.Web.Share
{
    public static class SystemSettings
    {
        public static Enums.CustomizeEnums Customize
        {
            get
            {
                // A missing Customize key makes ToLower throw NullReferenceException. An unknown
                // value is not an error: TryParse's result is ignored and the enum's zero value is
                // returned.
                string _customize = ConfigurationManager.AppSettings["Customize"].ToLower();
                Enums.CustomizeEnums _customizeEnum;
                Enum.TryParse(_customize, true, out _customizeEnum);
                return _customizeEnum;
            }
        }

        /// <summary>
        /// The getter and setter pass through to the shared static list, so all callers see the
        /// same instance and a set replaces it for everyone.
        /// </summary>
        public static List<ElrarelTokenModel> ElrarelInternalTokens
        {
            get => _elrarelInternalTokens;
            set => _elrarelInternalTokens = value;
        }

        /// <summary>
        /// Lower-cased on read; a missing RefDomain key throws NullReferenceException.
        /// </summary>
        public static string DomainRef => ConfigurationManager.AppSettings["RefDomain"].ToLower();
        public static string UTCMS_UserName =>
            ConfigurationManager.AppSettings["UTCMS_UserName"];
        public static string UTCMS_Password => ConfigurationManager.AppSettings["UTCMS_Password"];

        public static string UTCMS_BirthCityId =>
            ConfigurationManager.AppSettings["UTCMS_BirthCityId"];
        public static int UTCMS_MunicipalityId
        {
            get
            {
                var _municipalityId = ConfigurationManager.AppSettings["UTCMS_MunicipalityId"];
                // A missing or blank value throws ConfigurationException. A non-numeric value such
                // as "12a" makes Convert.ToInt32 throw FormatException.
                if (!_municipalityId.IsNullOrEmptyOrWhiteSpace())
                {
                    return Convert.ToInt32(_municipalityId);
                }
                else
                {
                    throw new ConfigurationException("UTCMS_MunicipalityId in ConfigFile not Provided");
                }
            }
        }
        public static string UTCMS_CodeMapper =>
            ConfigurationManager.AppSettings["UTCMS_CodeMapper"];
        public static long UTCMS_CodeMapperLong
        {
            get
            {
                var _obj = ConfigurationManager.AppSettings["UTCMS_CodeMapper"];
                // A blank or missing value yields 0 instead of an exception.
                if (_obj.IsNullOrEmptyOrWhiteSpace())
                    return 0;
                return _obj.ToInt64(false);
            }
        }
        public static string UTCMS_PostalCode => ConfigurationManager.AppSettings["UTCMS_PostalCode"];
        public static string UTCMS_PhoneNumber => ConfigurationManager.AppSettings["UTCMS_PhoneNumber"];

        public static bool MasterServiceDirectCall
        {
            get
            {
                // The switches below repeat this pattern: a missing key means false, and a present
                // value must parse with bool.Parse. That accepts "true" or "false" in any case,
                // with surrounding whitespace; anything else, such as "1", throws FormatException.
                if (ConfigurationManager.AppSettings["MasterServiceDirectCall"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["MasterServiceDirectCall"].ToString());
                }

                return false;
            }
        }

        public static bool ValsaVanMainMethodsEnableProxy
        {
            get
            {
                if (ConfigurationManager.AppSettings["ValsaVanMainMethodsEnableProxy"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["ValsaVanMainMethodsEnableProxy"].ToString());
                }

                return false;
            }
        }

        public static bool ValsaVanInternalMethodsEnableProxy
        {
            get
            {
                if (ConfigurationManager.AppSettings["ValsaVanInternalMethodsEnableProxy"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["ValsaVanInternalMethodsEnableProxy"].ToString());
                }

                return false;
            }
        }

        public static bool MotorTrafficEnableLog
        {
            get
            {
                if (ConfigurationManager.AppSettings["MotorTrafficEnableLog"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["MotorTrafficEnableLog"].ToString());
                }

                return false;
            }
        }

        public static bool WeighbridgeServiceEnableLog
        {
            get
            {
                if (ConfigurationManager.AppSettings["WeighbridgeServiceEnableLog"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["WeighbridgeServiceEnableLog"].ToString());
                }

                return false;
            }
        }

        public static bool PaymentServiceEnableLog
        {
            get
            {
                if (ConfigurationManager.AppSettings["PaymentServiceEnableLog"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["PaymentServiceEnableLog"].ToString());
                }

                return false;
            }
        }

        /// <summary>
        /// There is no default: a missing VersionId throws NullReferenceException at ToString, and
        /// a non-integer value throws FormatException.
        /// </summary>
        public static int VersionId => int.Parse(ConfigurationManager.AppSettings["VersionId"].ToString());

        public static bool Sms_UseProxy
        {
            get
            {
                // A missing UseSmsProxy key falls back to "false" through the null-coalescing
                // operator, which gives the same result as the other switches.
                var _setting =
                    (ConfigurationManager.AppSettings["UseSmsProxy"] ?? "false").ToString();
                return bool.Parse(_setting.ToString());
            }
        }

        public static bool IsAuthorizedServer
        {
            get
            {
                if (ConfigurationManager.AppSettings["AuthorizedServer"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["AuthorizedServer"].ToString());
                }

                return false;
            }
        }

        public static bool DeveloperEdition
        {
            get
            {
                if (ConfigurationManager.AppSettings["DeveloperEdition"] != null)
                {
                    return bool.Parse(ConfigurationManager.AppSettings["DeveloperEdition"].ToString());
                }

                return false;
            }
        }

        /// <summary>
        /// This public mutable static field is created once at type initialization and shared by
        /// every caller.
        /// </summary>
        public static DbSettings DbSettingItems = new DbSettings();

        private static List<ElrarelTokenModel> _elrarelInternalTokens = new List<ElrarelTokenModel>();
    }
}
