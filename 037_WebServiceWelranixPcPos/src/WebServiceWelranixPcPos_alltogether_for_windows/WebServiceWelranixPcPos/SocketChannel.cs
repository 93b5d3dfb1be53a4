/*
 * Implements the channel over TCP to port 16028 on the configured host. Each Open creates and
 * connects a new socket, SendCommand writes the command as UTF-8 bytes, and GetResponse returns
 * the text from a single receive. Send and receive failures are reported as -1 and an empty
 * string.
 */
using System;
using System.Text;
using System.Web;
using System.Net.Sockets;

namespace WebServiceWelranixPcPos
{
    public class SocketChannel : IChannel
    {
        private Socket socket;
        private string host;
        private bool isOpen;
        private byte[] buffer;
        private int port = 16028;
        private int timeOut;

        public SocketChannel()
        {
        }

        public void Init(string[] para)
        {
            this.host = para[0];
            // para[1] is a timeout in seconds converted to milliseconds, so "30" gives 30000;
            // int.Parse throws on non-numeric text.
            this.timeOut = int.Parse(para[1]) * 1000;
        }

        public bool Open()
        {
            // A new socket is created on every Open; an exception from Connect propagates to the
            // caller, which PosCommander.Open turns into false.
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.IP);
            socket.ReceiveTimeout = this.timeOut;
            socket.Connect(this.host, port);
            this.IsOpen = true;
            return this.IsOpen;
        }

        public bool Close()
        {
            socket.Close();
            this.IsOpen = false;
            // Returns the new state, which is false after a close.
            return this.IsOpen;
        }
        public int SendCommand(string command)
        {
            try
            {
                byte[] message = Encoding.UTF8.GetBytes(command);
                socket.Send(message, 0, message.Length, SocketFlags.None);

            }
            catch (Exception ex)
            {
                // Any exception from Send, including one on a closed socket, becomes -1, which the
                // caller maps to SendDataError.
                return -1;
            }
            return 0;
        }
        public string GetResponse()
        {
            try
            {
                int bytes = 0;
                // Only one Receive is made, so the result is whatever arrived in that call, at
                // most 20480 bytes. When ReceiveTimeout expires, Receive throws and the method
                // returns "".
                Byte[] bytesReceived = new Byte[1024 * 20];
                bytes = socket.Receive(bytesReceived, SocketFlags.None);
                string message = Encoding.ASCII.GetString(bytesReceived, 0, bytes);

                return message;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
		/// <summary>
		/// These are empty for sockets because there is no buffer to discard.
		/// </summary>
		public void DiscardOutBuffer()
        {
        }
        public void DiscardInBuffer()
        {
        }
        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }
    }
}
