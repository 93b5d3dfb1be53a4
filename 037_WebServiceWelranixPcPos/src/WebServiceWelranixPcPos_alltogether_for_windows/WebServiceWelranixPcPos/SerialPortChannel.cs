/*
 * Frames commands for a serial link and reads framed replies back. Init must run before Open,
 * since it sets the port name, baud rate and timeouts that the constructor does not set. Each sent
 * frame is 0x02, 0x01, a two-byte little-endian payload length, the payload, an XOR checksum of
 * the payload, then 0x03. Replies are read with the same start bytes and length, but no checksum
 * or end byte is read.
 */
using System;
using System.Linq;
using System.Web;
using System.IO.Ports;
using System.Threading;

namespace WebServiceWelranixPcPos
{
    public class SerialPortChannel : IChannel
    {
        SerialPort serialPort;
        public int TimeOut { get; set; }
        public string Port { get; set; }
        public int BaudRate { get; set; }
        private bool isOpen;

        public SerialPortChannel()
        {
            serialPort = new SerialPort();
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.ReadBufferSize = 10240;
            serialPort.WriteTimeout = 1000*120;//2 minuti
        }
        public void Init(string[] para)
        {
            Port = para[0];
            BaudRate = int.Parse(para[1]);
            // Timeout arrives in seconds; "30" becomes 30000 ms, replacing the constructor's
            // two-minute write timeout.
            TimeOut = int.Parse(para[2])*1000;           
            serialPort.BaudRate = BaudRate;
            serialPort.ReadTimeout = TimeOut;
            serialPort.WriteTimeout = TimeOut;
            serialPort.PortName = Port;
        }
        public bool Open()
        {
            serialPort.Open();
            IsOpen = true;
            return IsOpen;
        }
        public bool Close()
        {
            serialPort.Close();
            IsOpen = false;
            return IsOpen;
        }
        /// <summary>
        /// Returns 0 once the device answers 0x05, 1 after three attempts without that answer, and
        /// -1 on any exception, including a read timeout while waiting.
        /// </summary>
        public int SendCommand(string command)
        {
            try
            {

                byte[] buffer;

                for (int i = 0; i < 3; i++)
                {
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(command);
                    byte bCrc = 0;
                    buffer = new byte[6];
                    buffer[0] = 0x02;
                    buffer[1] = 0x01;
                    buffer[2] = Convert.ToByte(bytes.Length % 256);
                    // A 300-byte payload gives 44 then 1; above 65535 bytes the high byte
                    // overflows Convert.ToByte and the catch returns -1.
                    buffer[3] = Convert.ToByte(bytes.Length / 256);
                    foreach (byte byte2 in bytes)
                    {
                        // The checksum is the XOR of every payload byte, not of the header.
                        bCrc = Convert.ToByte(bCrc ^ byte2);
                    }
                    buffer[4] = bCrc;
                    buffer[5] = 0x03;
                    // Stale bytes are dropped on each attempt so the next byte read answers this
                    // frame.
                    serialPort.DiscardOutBuffer();
                    serialPort.DiscardInBuffer();
                    serialPort.Write(buffer, 0, 4);
                    serialPort.Write(bytes, 0, bytes.Length);
                    serialPort.Write(buffer.Skip(4).ToArray(), 0, 2);
                    Byte ack = Convert.ToByte(serialPort.ReadByte());
                    if (ack == 0x05)
                    {
                        Thread.Sleep(1000);
                        break;
                    }
                    if (i == 2)
                        return 1;
                }
            }
            catch (Exception ex)
            {
                return -1;
            }
            return 0;

        }

        /// <summary>
        /// Skips input until a 0x02 is read directly followed by 0x01, then reads the length and
        /// exactly that many bytes; any failure, such as a timeout, yields an empty string.
        /// </summary>
        public string GetResponse()
        {
            try
            {
                int len = 0;

                while (!(serialPort.ReadByte() == 0x02 && serialPort.ReadByte() == 0x01)) ;
                len += serialPort.ReadByte();
                len += serialPort.ReadByte() * 256;

                Byte[] receivebuffer = new Byte[len];
                for (int i = 0; i < len; i++)
                {
                    receivebuffer[i] = Convert.ToByte(serialPort.ReadByte());
                }
                // The payload is decoded as ASCII, while commands are encoded as UTF-8.
                string received = System.Text.Encoding.ASCII.GetString(receivebuffer);

                return received;
            }
            catch (Exception ex)
            {
                return "";
            }
        }
        public void DiscardOutBuffer()
        {
            serialPort.DiscardOutBuffer();
        }
        public void DiscardInBuffer()
        {
            serialPort.DiscardInBuffer();
        }

        public bool IsOpen
        {
            get { return isOpen; }
            set { isOpen = value; }
        }
    }
}
