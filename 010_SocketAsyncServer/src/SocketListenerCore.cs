/*
 * Acts as the entry point for the server. Start hands the shared settings to PrefixHandler and the
 * listener before listening. Received frames come back through OnReceive and are raised as
 * OnReceivedMessage. Replies get a big-endian length prefix and are sent to the client's socket.
 */
namespace SocketAsyncServer
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using ValnoLio;
    using Log = ValnoLio.Log;

    public class SocketListenerCore
    {
        //Singleton
        private static SocketListenerCore _instance;
        public static SocketListenerCore Instance => _instance ?? (_instance = new SocketListenerCore());
        public SocketListenerSettings Settings { get; set; }
        
        public void OnReceive(ConnectedClient client, DataHolder dataHolder)
        {
            // Nothing happens when no handler is subscribed, and this call passes abort as false.
            this.OnReceivedMessage?.Invoke(client, dataHolder, false);
        }

        public void Start()
        {
            PrefixHandler.Settings = Settings;
            AsyncSocketListener.Instance.Settings = Settings;
            AsyncSocketListener.Instance.StartListening();
        }
        public void SendMessage(DataHolder data)
        {
            // Without a client nothing is sent, and no error is raised.
            if (data.connectedClient != null)
            {
                var length = data.dataMessageSend.Length;
                var lengthPrefix = BitConverter.GetBytes(length);

                var buffer = new byte[Settings.SendPrefixLength + length];

                if (BitConverter.IsLittleEndian)
                    Array.Reverse(lengthPrefix);

                // Only the first SendPrefixLength of the four length bytes are written. With 4 and
                // a 300-byte payload, the prefix is 0,0,1,44.
                Buffer.BlockCopy(lengthPrefix, 0, buffer, 0, Settings.SendPrefixLength);
                Buffer.BlockCopy(data.dataMessageSend, 0, buffer, Settings.SendPrefixLength, length);

                AsyncSocketListener.Instance.StartSending(data.connectedClient.Socket, buffer);
            }
        }
        public void StopListen()
        {
            try
            {
                AsyncSocketListener.Instance.StopListening();
            }
            catch (Exception e)
            {
                Log.Logger.Msg(e.ToString());
            }
        }

        public event InputEventHandler OnReceivedMessage;

        public delegate void InputEventHandler(object sender, DataHolder dataholder, bool abort);
    }
}
