/*
 * Gives typed access to per-user values kept in the ASP.NET session. Each getter stores a default
 * on first read, so later reads find a value. Only Captcha falls back to HttpContext.Items when
 * there is no session. ClientAgentType and PecToken return defaults and ignore writes in that
 * case.
 */
using System.Web;
using Elrarel.Share.Extensions;

namespace Elrarel.Web.Share
{
    public static class SessionManager
    {
        public static string Captcha
        {
            get
            {
                if (HttpContext.Current.Session != null)
                {
                    if (HttpContext.Current.Session["Captcha"] == null)
                    {
                        // A missing captcha is stored and returned as an empty string, so callers
                        // get "" and not null.
                        HttpContext.Current.Session["Captcha"] = "";
                        return "";
                    }
                    else
                    {
                        return HttpContext.Current.Session["Captcha"].ToString();
                    }
                }
                else
                {
                    // Items lasts only for the current request, so a captcha set here cannot be
                    // checked on a later request.
                    var cache = HttpContext.Current.Items["Captcha"] as string;
                    if (cache == null)
                    {
                        HttpContext.Current.Items["Captcha"] = "";
                        return "";
                    }
                    else
                    {
                        return cache;
                    }
                }

            }
            set
            {
                if (HttpContext.Current.Session != null)
                {
                    HttpContext.Current.Session["Captcha"] = value;

                }
                else
                {
                    HttpContext.Current.Items["Captcha"] = value;
                }

            }
        }


        public static Enums.ClientAgentTypesEnums ClientAgentType
        {
            get
            {
                // Desktop is returned both when there is no session and when nothing has been
                // stored yet.
                if (HttpContext.Current.Session == null)
                {
                    return Enums.ClientAgentTypesEnums.Desktop;
                }

                if (HttpContext.Current.Session["ClientAgentType"] == null)
                {
                    HttpContext.Current.Session["ClientAgentType"] = Enums.ClientAgentTypesEnums.Desktop;
                    return Enums.ClientAgentTypesEnums.Desktop;
                }
                else
                {
                    return (Enums.ClientAgentTypesEnums)HttpContext.Current.Session["ClientAgentType"];
                }
            }
            set
            {

                if (HttpContext.Current.Session == null) return;
                // Add and the indexer store the value under the same key, so both branches leave
                // the same state.
                if (HttpContext.Current.Session["ClientAgentType"] == null)
                {
                    HttpContext.Current.Session.Add("ClientAgentType", value);

                }
                else
                {
                    HttpContext.Current.Session["ClientAgentType"] = value;
                }
            }
        }
        public static string LoginPageAddress
        {
            get
            {
                    // A fixed path, not read from the session or from configuration.
                    return "/Login.aspx";
            }
        }

        public static long PecToken
        {
            get
            {
                if (HttpContext.Current.Session == null)
                {
                    return 0;
                }

                if (HttpContext.Current.Session["PecToken"] == null)
                {
                    // An empty string is stored, not a number, and 0 is returned. Later reads pass
                    // that value through ToInt64 instead of taking this branch.
                    HttpContext.Current.Session["PecToken"] = "";
                    return 0;
                }
                else
                {
                    return HttpContext.Current.Session["PecToken"].ToInt64(false);
                }
            }
            set
            {

                // Without a session the token is dropped, and the getter keeps returning 0.
                if (HttpContext.Current.Session == null)
                {
                    return;
                }

                HttpContext.Current.Session["PecToken"] = value;
            }
        }
    }
}
