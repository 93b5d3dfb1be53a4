/*
 * Rahyab request bodies: one message that carries its own credentials, and a separate credential
 * pair. Note the different casing, userName versus username, in the serialized names.
 */
namespace Elrarel.Web.Controllers.Model
{
    public class RahyabSingleMessageModel
    {
        public string message { get; set; }
        public string destinationAddress { get; set; }
        public string number { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string company { get; set; }
    }
    public class RahyabAuthModel
    {
        public string username { get; set; }
        public string password { get; set; }

    }
}
