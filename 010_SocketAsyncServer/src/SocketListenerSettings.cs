/*
 * Holds the listener configuration fixed at construction: accept backlog, receive and send prefix
 * lengths, a receive buffer size and the local endpoint. SocketListenerCore.Start passes the same
 * instance to the listener and to PrefixHandler. BufferSize returns the receiveBufferSize
 * constructor argument.
 */
using System.Net;

namespace SocketAsyncServer
{

    public class SocketListenerSettings
    {
        public SocketListenerSettings(int backlog, int receivePrefixLength, int receiveBufferSize, int sendPrefixLength
            ,IPEndPoint localEndPoint)
        {
            this.backlog = backlog;
            this.receivePrefixLength = receivePrefixLength;
            this.receiveBufferSize = receiveBufferSize;
            this.sendPrefixLength = sendPrefixLength;
            this.localEndPoint = localEndPoint;
        }
        private int backlog;
        public int Backlog => this.backlog;

        private int receiveBufferSize;
        public int ReceivePrefixLength => this.receivePrefixLength;

        private int receivePrefixLength;
        public int BufferSize => this.receiveBufferSize;

        private int sendPrefixLength;
        public int SendPrefixLength => this.sendPrefixLength;

        private IPEndPoint localEndPoint;

        public IPEndPoint LocalEndPoint
        {
            get
            {
                return this.localEndPoint;
            }
        }

    }

}
