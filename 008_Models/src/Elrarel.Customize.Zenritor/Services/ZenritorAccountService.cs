namespace Elrarel.Customize.Zenritor.Services
{
    public class ZenritorAccountService
    {
        /// <summary>
        /// The address the browser is sent to after the local sign-out, to end the Zenritor SSO session too.
        /// </summary>
        public static string SsoLogOut()
        {
            // client_id is the only query parameter.
            return $"{ZenritorSettings.BaseURL}/logout/?client_id={ZenritorSettings.Client_Id}";
        }
    }
}
