/*
 * Wraps a TCP client socket for a length-prefixed message exchange: the constructor resolves the
 * host and creates the socket, Connect retries the connection, and SendString frames text with a
 * 4-byte big-endian length before SendMessage writes it. ReceiveMessage returns the raw bytes of
 * one read. A failed send or receive raises StopSendingEmptyMessage and closes the connection. The
 * endpoint and socket are static, so they are shared by every instance.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.Windows.Forms;

namespace MultiterminalConfiguration
{
    public class ClientSocketIO
    {
        public String RemoteEndPoint 
        { get { return _socket.RemoteEndPoint.ToString(); } }
        public bool IsConnected
        { get { return _socket.Connected; } }
        private const int _retryConnectCount = 5;
        /// <summary>
        /// Static, so constructing another instance replaces the endpoint and socket used by all
        /// existing instances.
        /// </summary>
        private static IPEndPoint _remoteEP;
        private static Socket _socket;
        /// <summary>
        /// One ReceiveMessage call returns at most this many bytes.
        /// </summary>
        private byte[] _bytesReceived = new byte[5120];

        /// <summary>
        /// Raised with null sender and args just before a failed send or receive closes the
        /// connection.
        /// </summary>
        public EventHandler StopSendingEmptyMessage;
        public ClientSocketIO(String baxiAgentIpAddress, int port) {
            IPHostEntry ipHostInfo = Dns.Resolve(baxiAgentIpAddress);
            IPAddress ip = ipHostInfo.AddressList[0];
            _remoteEP = new IPEndPoint(ip, port);
            _socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        }

        public void Connect() {
            int retryConnectCount = 0;
            // Up to five attempts, with a one-second pause after each failure; if all fail, it
            // returns without throwing, so callers should check IsConnected.
            while (!(_socket.Connected) && retryConnectCount < _retryConnectCount) {
                try
                {
                    _socket.Connect(_remoteEP);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message + Environment.NewLine);
                    Console.WriteLine(e.StackTrace + Environment.NewLine);
                    Thread.Sleep(1000);
                }
                finally
                {
                    retryConnectCount += 1;
                }
            }
        }

        public void SendString(string msg) {
            // The prefix holds msg.Length, which matches the body size because ASCII encodes one
            // byte per character: "ABC" becomes 00 00 00 03 41 42 43.
            byte[] data = new byte[msg.Length + 4];
            byte[] lengthPrefix = GetMessageLengthInBytes(msg.Length);
            Array.Copy(lengthPrefix, data, lengthPrefix.Length);

            byte[] encodedMessage = Encoding.ASCII.GetBytes(msg);
            Array.Copy(encodedMessage, 0, data, lengthPrefix.Length, encodedMessage.Length);
            SendMessage(data);
        }

        public int SendMessage(byte[] msg) {
            int sendResult = 0;
                try {
                    sendResult = _socket.Send(msg);
                } catch (Exception e) {
                    Console.WriteLine(e.Message + Environment.NewLine);
                    Console.WriteLine(e.StackTrace + Environment.NewLine);
                }
            // Zero is returned both when Send throws and when nothing was written, so both cases
            // close the connection.
            if (sendResult<=0) {
                if (this.StopSendingEmptyMessage != null) {
                    this.StopSendingEmptyMessage(null, null);
                }
                CloseConnection();
                Console.WriteLine(SocketError.ConnectionAborted.ToString() + Environment.NewLine);
            }
            return sendResult;
        }

        public byte[] ReceiveMessage() {
            int recvResult = 0;
            byte[] received = new byte[recvResult];
            try {
                // The length prefix is not read here, so the result can hold part of a frame or
                // several frames.
                recvResult = _socket.Receive(_bytesReceived);
                received = new byte[recvResult];
                Array.Copy(_bytesReceived, received, recvResult);

                return received;
            } catch (SocketException se) {
                if (this.StopSendingEmptyMessage != null) {
                    this.StopSendingEmptyMessage(null, null);
                }
                CloseConnection();
                Thread.Sleep(1000);
                Console.WriteLine(se.Message + Environment.NewLine);
                Console.WriteLine(se.StackTrace + Environment.NewLine);
                return new byte[0];
            } catch (Exception) {
                return new byte[0];
            }
        }

        public void CloseConnection() {
            try {
                // Close releases the socket, and nothing in this class creates a new one, so
                // reconnecting needs a new instance.
                if (_socket.Connected) {
                    // Shutdown needs a connected socket, so it comes before Disconnect.
                    _socket.Shutdown(SocketShutdown.Both);
                    _socket.Disconnect(false);
                    _socket.Close();
                }
            } catch (Exception e) {
                Console.WriteLine(e.Message + Environment.NewLine);
                Console.WriteLine(e.StackTrace + Environment.NewLine);
            }
        }

        private int GetMessageLengthInInt(byte[] prefix) {
            if (BitConverter.IsLittleEndian) {
                // Reverses the caller's array in place; big-endian 00 00 01 00 reads as 256.
                Array.Reverse(prefix);
            }
            int length = BitConverter.ToInt32(prefix, 0);
            return length;
        }

        /// <summary>
        /// Produces the big-endian prefix SendString uses, e.g. 300 gives 00 00 01 2C.
        /// </summary>
        public static byte[] GetMessageLengthInBytes(int length){
            byte [] lengthPrefix = BitConverter.GetBytes(length);
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(lengthPrefix);
            }
            return lengthPrefix;
        }
    }
}
