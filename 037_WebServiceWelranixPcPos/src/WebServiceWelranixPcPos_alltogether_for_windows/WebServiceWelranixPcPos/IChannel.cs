/*
 * Declares the transport contract: initialise from string parameters, open, send a command, read
 * the response, close.
 */
using System.Web;

namespace WebServiceWelranixPcPos
{
    public interface IChannel
    {
        void Init(string[] para);
        bool Open();
        bool Close();
        int SendCommand(string command);
        string GetResponse();
		void DiscardOutBuffer();
        void DiscardInBuffer();
        bool IsOpen { get; set; }
    }
}
