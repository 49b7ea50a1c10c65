using ValnoLio;
using Log = ValnoLio.Log;
using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SocketAsyncServer
{
    /// <summary>
    /// One accepted connection. It reads length-prefixed frames into buffer and hands each frame to
    /// SocketListenerCore.OnReceive.
    /// </summary>
    public class ConnectedClient
    {
        public Socket Socket { get; set; }

        public byte[] buffer;

        public string RemoteEndPointStr { get; set; }

        public ConnectedClient(Socket socket)
        {
            Socket = socket;
            // Read once because it is the ConnectedClients key, and Disconnect must remove with
            // the same string.
            RemoteEndPointStr = Socket.RemoteEndPoint.ToString();
            // A frame's prefix plus body may not exceed MaxBufferSize; ProcessReceived refuses
            // larger frames.
            buffer = new byte[ValnoLio.PropertyHandlers.Setting.MaxBufferSize];
            StartReceiving();
        }

        public void StartReceiving()
        {
            // Only one receive is pending per client. The next one is posted after ProcessReceived
            // returns, so one client's frames are handled in order, one at a time.
            Socket.BeginReceive(buffer, 0, buffer.Length, SocketFlags.None, new AsyncCallback(ReceiveCallBack), null);
        }

        public void ReceiveCallBack(IAsyncResult ar)
        {
            try
            {
                // A size of 0 means the peer closed the connection.
                int size = Socket.EndReceive(ar);
                if (size > 0)
                {
                    // May block in Socket.Receive until the whole frame has arrived, holding this
                    // callback thread.
                    ProcessReceived(buffer, size);
                    StartReceiving();
                }
                else
                {
                    Disconnect();
                }
            }
            catch (Exception e)
            {
                Log.Logger.Msg($"Error on ReceiveCallBack method: {e.Message} client: {RemoteEndPointStr}");
                // A socket error leaves the stream in the middle of a frame, so the client is
                // dropped rather than read on from there.
                if (Socket.Connected && !(e is SocketException))
                {
                    StartReceiving();
                }
                else
                {
                    Disconnect();
                }
            }
        }

        /// <summary>
        /// Removes by RemoteEndPointStr, the same key that AcceptCallback added.
        /// </summary>
        private void Disconnect()
        {
            // Close works on a socket the peer has reset, and frees its handle.
            Socket.Close();
            ConnectedClient client;
            AsyncSocketListener.Instance.ConnectedClients.TryRemove(RemoteEndPointStr, out client);
            Console.WriteLine("ECR socket removed from client: " + RemoteEndPointStr);
            Log.Logger.Msg("ECR socket removed from client: " + RemoteEndPointStr);
        }

        /// <summary>
        /// A frame is a prefix followed by a body. With a 4-byte prefix holding 10,
        /// totalMessageLength is 14. Three leading bytes of 241 select the 24-byte Lite TCP prefix
        /// instead.
        /// </summary>
        private void ProcessReceived(byte[] received, int receivedLength)
        {
            var dataHolder = new DataHolder();
            dataHolder.connectedClient = this;

            //first 3 bytes 241 , Lite TCP prefix
            var msgLength = 0;
            var prefixLength = 0;
            var offset = 0; // starting byte

            // A prefix that a read cut short is completed from the socket before it is read.
            while (receivedLength < PrefixHandler.Settings.ReceivePrefixLength)
            {
                // Writes directly after the bytes already held, so the prefix stays contiguous at
                // offset 0.
                int recCount = Socket.Receive(received, receivedLength, PrefixHandler.Settings.ReceivePrefixLength - receivedLength, SocketFlags.None);
                if (recCount == 0)
                {
                    throw new SocketException((int)SocketError.ConnectionReset);
                }
                receivedLength += recCount;
            }

            if (received[offset] == 241 && received[offset + 1] == 241 && received[offset + 2] == 241)
            {
                msgLength = PrefixHandler.HandleLiteTCPPrefix(RemoteEndPointStr, received, ref prefixLength);
                dataHolder.clientMessageType = (int)DataHolder.ClientMessageTypes.LiteTcp;
            }
            else
            {
                msgLength = PrefixHandler.HandlePrefix(RemoteEndPointStr, received, ref prefixLength);
            }

            // A frame longer than MaxBufferSize is refused, and the client with it: the rest of
            // its stream cannot be framed.
            if (msgLength < 0 || msgLength > int.MaxValue - prefixLength || msgLength + prefixLength > ValnoLio.PropertyHandlers.Setting.MaxBufferSize)
            {
                Log.Logger.Msg($"Invalid message length {msgLength} received from client: {RemoteEndPointStr}");
                throw new SocketException((int)SocketError.MessageSize);
            }

            // Cannot overflow: the check above bounds the sum by MaxBufferSize.
            var totalMessageLength = msgLength + prefixLength;
            byte[] msg;

            //receive additional message data until total message length, storing only bytes actually received
            using (var msgStream = new MemoryStream())
            {
                // The read may already hold bytes of the following frame. Those bytes are not
                // copied here and are handled below.
                var processedBytes = Math.Min(receivedLength, totalMessageLength);
                msgStream.Write(received, 0, processedBytes);
                // At least one byte long, so Receive never asks for 0 bytes and gets a 0 that
                // would look like a reset.
                var chunk = new byte[Math.Max(1, ValnoLio.PropertyHandlers.Setting.MaxBufferSize)];

                while (processedBytes < totalMessageLength)
                {
                    int recCount = Socket.Receive(chunk, 0, Math.Min(chunk.Length, totalMessageLength - processedBytes), SocketFlags.None);
                    if (recCount == 0)
                    {
                        throw new SocketException((int)SocketError.ConnectionReset);
                    }
                    msgStream.Write(chunk, 0, recCount);
                    processedBytes += recCount;
                }

                msg = msgStream.ToArray();
            }

            //copy message without prefix to output variable
            var message = new byte[msgLength];
            Array.Copy(msg, prefixLength, message, 0, msgLength);

            ValnoLio.Log.Logger.Debug(
                $"Message received from client: {RemoteEndPointStr}: \n" +
                $"{ValnoLio.Xml.XmlUtils.PrettyXml(Encoding.ASCII.GetString(message))}");

            dataHolder.dataMessageReceived = message;
            // The handler runs on this receive thread, and the next read waits until it returns.
            SocketListenerCore.Instance.OnReceive(this, dataHolder);

            // Bytes past this frame are the next frames of the same read.
            if (receivedLength > totalMessageLength)
            {
                // Array.Copy handles the overlapping source and destination. For example, with 30
                // bytes read and a 14-byte frame, 16 bytes move to the front.
                Array.Copy(received, totalMessageLength, received, 0, receivedLength - totalMessageLength);
                // Each further frame in the same read adds one level of recursion.
                ProcessReceived(received, receivedLength - totalMessageLength);
            }
        }
    }
}
