/*
 * Accepts TCP connections on a configured endpoint and keeps one ConnectedClient per peer, keyed
 * by the peer's endpoint string. Settings must be assigned before StartListening, which binds,
 * listens and starts a chain of asynchronous accepts. Each AcceptCallback registers the new client
 * and issues the next BeginAccept, so accepting goes on until the listener is closed. Outgoing
 * frames leave through StartSending, and their completion is only logged. StopListening closes the
 * socket, which makes the pending accept fail and ends the chain.
 */
using System;
using System.Collections.Concurrent;
using System.Net.Sockets;
using ValnoLio;
using Log = ValnoLio.Log;

namespace SocketAsyncServer
{
    public class AsyncSocketListener
    {
        //Singleton
        private static AsyncSocketListener _instance;
        public SocketListenerSettings Settings;
        public ConcurrentDictionary<string, ConnectedClient> ConnectedClients;
        private Socket _listener;

        public static AsyncSocketListener Instance
        {
            // Created on first read. Every caller shares this one instance, including
            // ConnectedClient when it removes itself from ConnectedClients.
            get { return _instance ?? (_instance = new AsyncSocketListener()); }
        }

        //End singleton

        public void StartListening()
        {
            _listener = new Socket(Settings.LocalEndPoint.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            // A new dictionary is made on each start, so clients recorded by an earlier start are
            // no longer tracked here.
            ConnectedClients = new ConcurrentDictionary<string, ConnectedClient>();

            try
            {
                _listener.Bind(Settings.LocalEndPoint);
                // Backlog caps how many connections may wait in the queue before AcceptCallback
                // takes them.
                _listener.Listen(Settings.Backlog);

                Console.WriteLine("Waiting for ECR to connect...");

                _listener.BeginAccept(
                    AcceptCallback,
                    _listener);
            }
            catch (Exception e)
            {
                Log.Logger.Msg($"Error on StartListening method: {e.Message}\n");
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine(e.ToString());
                _listener.Close();
            }
        }

        public void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = _listener.EndAccept(ar);

                var client = new ConnectedClient(handler);
                // The ConnectedClient constructor has already started receiving. If another client
                // holds the same endpoint string, TryAdd returns false and this client keeps
                // reading without being tracked.
                ConnectedClients.TryAdd(client.RemoteEndPointStr, client);

                Console.WriteLine("ECR socket connected from client: " + client.RemoteEndPointStr);
                Log.Logger.Msg("ECR socket connected from client: " + client.RemoteEndPointStr);

                _listener.BeginAccept(AcceptCallback, _listener);
            }
            catch (Exception e)
            {
                Log.Logger.Msg($"Error on AcceptCallback method: {e.Message}\n");
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine(e.ToString());
                // One failed accept does not end accepting; a closed listener does.
                try
                {
                    _listener.BeginAccept(AcceptCallback, _listener);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

        public void StartSending(Socket handler, byte[] data)
        {
            // The socket travels as the async state so SendCallback can end the send on it. An
            // exception from BeginSend itself reaches the caller.
            handler.BeginSend(data, 0, data.Length, SocketFlags.None, SendCallback, handler);
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                Socket handler = (Socket)ar.AsyncState;
                int bytesSent = handler.EndSend(ar);

                Console.WriteLine("Sent {0} bytes to client.", bytesSent);
            }
            catch (Exception e)
            {
                Log.Logger.Msg($"Error on SendCallback method: {e.Message}\n");
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.WriteLine(e.ToString());
            }
        }

        public void StopListening()
        {
            try
            {
                // Closing makes the pending BeginAccept complete with an error, and the retry in
                // AcceptCallback then stops on ObjectDisposedException.
                if (_listener != null)
                {
                    // A listening socket is not connected: it is closed, not disconnected.
                    _listener.Close();
                    _listener.Dispose();
                }
            }
            catch (SocketException se)
            {
                if (ValnoLio.PropertyHandlers.Setting.watchProgramFlow == 1)
                    Console.Write(se.Message);
                Log.Logger.Msg(se.Message);
            }
        }
    }
}
