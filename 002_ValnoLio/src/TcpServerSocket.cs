/*
 * A single shared TCP server for terminals. StartListening optionally loads the TLS certificate,
 * creates the listener and an empty TerminalList, and begins accepting asynchronously.
 * AcceptCallback wraps each connection from a new remote address in an AutoConnectedTerminal and
 * wires its events back here, so removals, incoming messages and send requests pass through this
 * class. It then lists the terminal, after the TLS handshake when TLS is on, and rearms the
 * accept. Outgoing data gets a two-byte length prefix, and a five-second timer disconnects
 * terminals that have gone quiet.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using System.Timers;
using ValnoLio.Log;
using ValnoLio.PropertyHandlers;
using MultiterminalXMLHandler;
using Timer = System.Timers.Timer;

namespace ValnoLio
{
    public class TcpServerSocket
    {
        /// <summary>
        /// Timer interval in milliseconds, and the idle limit in OnTimedEvent.
        /// </summary>
        private const int FIVE_SECONDS = 5000;

        /// <summary>
        /// Created on first access to Instance; every caller then shares this listener and its
        /// TerminalList.
        /// </summary>
        private static TcpServerSocket _instance;

        /// <summary>
        /// Loaded only when EnableTls is set, and handed to each new terminal's InitSslStream.
        /// </summary>
        X509Certificate2 serverCertificate;

        public static TcpServerSocket Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new TcpServerSocket();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Created by StartTimer after the first accept; disposed by StopListening.
        /// </summary>
        private Timer _timerForTimeOut;
        private IPEndPoint _localEndPoint;
        public bool EnableTls { get; set; }

        public void SetLocalEndPoint(IPEndPoint localEndPoint)
        {
            _localEndPoint = localEndPoint;
        }


        public delegate void TerminalHandle(AutoConnectedTerminal client, bool toAdd);

        /// <summary>
        /// A plain public delegate field. RenneVo adds its TerminalHandled here. It is raised with
        /// true when a terminal is listed and with false when one is removed.
        /// </summary>
        public TerminalHandle TerminalHandleEvent;

        private TcpListener _tcpListener;
        /// <summary>
        /// Stays non-null once the timer task has started; StopListening resets it, so the next
        /// accept starts a fresh timer.
        /// </summary>
        private Task _timerTask;

        /// <summary>
        /// Null until StartListening replaces it with a new empty list. Locking on a null reference
        /// throws, so FindTerminal and the other lock users need StartListening to have run first.
        /// </summary>
        public List<AutoConnectedTerminal> TerminalList;

        public bool StartListening()
        {
            if (EnableTls)
            {
                // The certificate must be localhost.pfx beside the executing assembly. If it is
                // missing, the method returns false and RenneVo.Start ends the process.
                var certPfxPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "localhost.pfx");
                if(!File.Exists(certPfxPath))
                {
                    Logger.Msg("Certificate file missing: "+certPfxPath);
                    if(Setting.watchProgramFlow == 1)
                    {
                        Console.WriteLine("Certificate file missing: {0}", certPfxPath);
                    }   
                    return false;
                }
                serverCertificate = new X509Certificate2(certPfxPath, "<certificate-password>");
                if (serverCertificate == null)
                {
                    return false;
                }
            }
            // Binds to the endpoint given through SetLocalEndPoint; RenneVo.Start sets it to any
            // local address on the configured port.
            this._tcpListener = new TcpListener(_localEndPoint);
            TerminalList = new List<AutoConnectedTerminal>();
            // A failure to start the listener is logged and returns false, as a missing
            // certificate does.
            try
            {
                this._tcpListener.Start();
                // AcceptCallback runs on a pool thread for each connection and rearms the next
                // accept itself.
                this._tcpListener.BeginAcceptTcpClient(this.AcceptCallback, _tcpListener);
            }
            catch (Exception exc)
            {
                Logger.Msg(string.Format("Error on StartListening method: {0}\n", exc.Message));
                if(Setting.watchProgramFlow == 1)
                {
                    Console.WriteLine(exc.ToString());
                }
                return false;
            }
            return true;
        }

        public void TerminalConnected(AutoConnectedTerminal newTerminal)
        {
            // Terminals come and go on other threads: the list is read and changed under its lock.
            lock (TerminalList)
                TerminalList.Add(newTerminal);
            // Raised after the lock is released, so listener code never runs while TerminalList is
            // held.
            if (TerminalHandleEvent != null)
            {
                TerminalHandleEvent(newTerminal, true);
            }
        }

        public void AcceptCallback(IAsyncResult ar)
        {
            try
            {
                TcpClient acceptedClient = this._tcpListener.EndAcceptTcpClient(ar);
                // Terminals are keyed by remote IP address. A connection from an address already
                // in TerminalList gets no new AutoConnectedTerminal, and is closed.
                AutoConnectedTerminal existingTerminal;
                lock (TerminalList)
                    existingTerminal = TerminalList.FirstOrDefault(x =>
                                    x.IpAddressStr == ((IPEndPoint)acceptedClient.Client.RemoteEndPoint).Address.ToString());

                if (existingTerminal == null)
                {
                    AutoConnectedTerminal newTerminal = new AutoConnectedTerminal(acceptedClient.Client, EnableTls);
                    
                    // Removal events drop the terminal from TerminalList, received messages go to
                    // RenneVo, and send requests are framed by StartSending.
                    newTerminal.RemoveSocketConnection += RemoveSocketConnection;
                    newTerminal.HandleMessageFromPos += HandleMessageFromPos;
                    newTerminal.StartSendingToPos += StartSending;
                    
                    // With TLS, the terminal is added to TerminalList only after
                    // SslHandshakeDoneEvent fires. A plain connection is listed at once; either
                    // way receiving starts after the listing.
                    if (EnableTls)
                    {
                        newTerminal.SslHandshakeDoneEvent += TerminalConnected;
                        newTerminal.InitSslStream(acceptedClient, serverCertificate);
                    }
                    else
                    {
                        TerminalConnected(newTerminal);
                        newTerminal.StartReceiving();
                    }
                }
                else
                {
                    // Only the duplicate socket is closed; the terminal already listed for that
                    // address keeps its connection.
                    acceptedClient.Close();
                }
                // The idle timer is created on a task at the first accept. Accepts run one after
                // another, so checking the task starts one timer only.
                if(_timerTask == null)
                {
                    _timerTask = Task.Factory.StartNew(StartTimer);
                }
                // Each accept arms the next one. After StopListening stops the listener,
                // EndAcceptTcpClient throws and the catch below logs it.
                this._tcpListener.BeginAcceptTcpClient(this.AcceptCallback, _tcpListener);
            }
            catch (Exception exc)
            {
                Logger.Msg(string.Format("Error on AcceptCallback method: {0}\n", exc.Message));
                if (Setting.watchProgramFlow == 1)
                {
                    Console.WriteLine(exc.ToString());
                }
            }
        }

        private void StartTimer()
        {
            // With AutoReset set, Elapsed fires every five seconds on a pool thread until
            // StopListening disposes the timer.
            _timerForTimeOut = new Timer(FIVE_SECONDS);
            _timerForTimeOut.Elapsed += OnTimedEvent;
            _timerForTimeOut.AutoReset = true;
            _timerForTimeOut.Enabled = true;
        }

        private void OnTimedEvent(object sender, ElapsedEventArgs e)
        {
            if (TerminalList != null && TerminalList.Any())
            {
                List<AutoConnectedTerminal> terminalsToRemove;
                lock (TerminalList)
                    terminalsToRemove = TerminalList.Where(x => x.LastReceiveTimeStamp.AddMilliseconds(FIVE_SECONDS) < DateTime.Now).ToList();
                if (terminalsToRemove.Any())
                {
                    // The snapshot lets each Disconnect run without TerminalList locked.
                    foreach (var terminalToRemove in terminalsToRemove)
                    {
                        terminalToRemove.Disconnect();
                    }
                }
            }
        }

        public void StartSending(AutoConnectedTerminal terminal, byte[] data)
        {
            // Data for a terminal whose socket is null or not connected is dropped without error.
            if (terminal.Socket != null && terminal.Socket.Connected)
            {
                // Frames the data with a two-byte big-endian length. For example, 300 bytes give
                // the prefix 0x01 0x2C and a 302-byte buffer.
                var sendMsgBuff = new byte[2 + data.Length];
                sendMsgBuff[0] = (byte)(data.Length >> 8);
                sendMsgBuff[1] = (byte)(data.Length & 0xff);
                Array.Copy(data, 0, sendMsgBuff, 2, data.Length);

                if (EnableTls)
                {
                    // Before the handshake has finished, data for a TLS terminal is dropped.
                    if (terminal.SslStream != null && terminal.IsSslStreamHandshakeDone)
                    {
                        terminal.SslStream.BeginWrite(sendMsgBuff, 0, data.Length + 2,
                            new AsyncCallback(SendCallback), terminal);
                    }
                }
                else
                {
                    terminal.Socket.BeginSend(sendMsgBuff, 0, sendMsgBuff.Length, SocketFlags.None,
                        new AsyncCallback(SendCallback), terminal);
                }
            }
        }

        private void SendCallback(IAsyncResult ar)
        {
            try
            {
                AutoConnectedTerminal terminal = (AutoConnectedTerminal)ar.AsyncState;
                Socket socket = terminal.Socket;
                SslStream sslStream = terminal.SslStream;

                // Picks EndWrite or EndSend by the same test StartSending used, reading the
                // terminal's state again when the send completes.
                if (EnableTls && terminal.SslStream != null && terminal.IsSslStreamHandshakeDone)
                {
                    sslStream.EndWrite(ar);
                }
                else
                {
                    int bytesSent = socket.EndSend(ar);
                    // The count includes the two prefix bytes, so only sends that carried at least
                    // one data byte are printed.
                    if (bytesSent > 2 && Setting.watchProgramFlow == 1)
                    {
                        Console.WriteLine("Sent {0} bytes to client.", bytesSent);
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.Msg(string.Format("Error on SendCallback method: {0}\n", exc.Message));
                if (Setting.watchProgramFlow == 1)
                {
                    Console.WriteLine(exc.ToString());
                }
            }
        }

        public void StopListening()
        {
            // Stops accepting and the idle timer; StartListening starts both again.
            this._tcpListener.Stop();
            // The null-conditional is there because the timer exists only if a connection was ever
            // accepted.
            _timerForTimeOut?.Dispose();
            _timerTask = null;
            List<AutoConnectedTerminal> terminals;
            // The loop walks a copy, so the lock is not held while each terminal is disconnected.
            lock (TerminalList)
                terminals = TerminalList.ToList();
            foreach (var connectedTerminal in terminals)
            {
                this.Disconnect(connectedTerminal);
            }
        }

        /// <summary>
        /// Closes the TLS stream first, then shuts down and closes the socket. If any step throws,
        /// the terminal is removed by TerminalId, or by IpAddressNoDots while no id is set. The
        /// result is true in every case.
        /// </summary>
        internal bool Disconnect(AutoConnectedTerminal terminal)
        {
            try
            {

                if (EnableTls && terminal.SslStream != null)
                {
                    // Clearing the flag first makes StartSending and SendCallback stop using the
                    // stream that is being closed.
                    terminal.IsSslStreamHandshakeDone = false;
                    terminal.SslStream.Close();
                    terminal.SslStream = null;
                }

                terminal.Socket.Shutdown(SocketShutdown.Both);
                Console.WriteLine("<TcpServerIO.SocketClose msg=\"this.stateObject.workSocket.Close\" />" + terminal.TerminalId);
                terminal.Socket.Close();
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                Console.WriteLine(exc.StackTrace);
                RemoveSocketConnection(terminal.TerminalId ?? terminal.IpAddressNoDots);
            }
            return true;
        }

        /// <summary>
        /// Finds the terminal by id or address and asks it to disconnect itself; an unknown id does
        /// nothing.
        /// </summary>
        public void RemoveSocketConnection(string terminalId)
        {
            AutoConnectedTerminal terminal = FindTerminal(terminalId);
            if (terminal != null)
            {
                terminal.Disconnect();
            }
        }

        /// <summary>
        /// The first listed terminal whose TerminalId or IpAddressNoDots is the given id, read under
        /// the list's lock; null when none is.
        /// </summary>
        internal AutoConnectedTerminal FindTerminal(string terminalId)
        {
            lock (TerminalList)
                return TerminalList.FirstOrDefault(x => x.TerminalId == terminalId || x.IpAddressNoDots == terminalId);
        }

        /// <summary>
        /// Subscribed in AcceptCallback to each terminal's RemoveSocketConnection event.
        /// </summary>
        internal void RemoveSocketConnection(AutoConnectedTerminal terminal)
        {
            try
            {
                // Looks up by IpAddressStr, the same key AcceptCallback uses. Listeners then get
                // toAdd false; the lookup and the Remove run under the lock.
                AutoConnectedTerminal terminalToRemove;
                lock (TerminalList)
                {
                    terminalToRemove = TerminalList.FirstOrDefault(x => x.IpAddressStr == terminal.IpAddressStr);
                    TerminalList.Remove(terminalToRemove);
                }
                // A terminal that was already removed is not found again, so listeners hear of
                // each removal once. List.Remove of null simply returns false.
                if (terminalToRemove != null)
                {
                    if (TerminalHandleEvent != null)
                    {
                        TerminalHandleEvent(terminalToRemove, false);
                    }
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine(exc.Message);
                Console.WriteLine(exc.StackTrace);
            }

        }
        /// <summary>
        /// Subscribed in AcceptCallback to each terminal's HandleMessageFromPos event. It passes on
        /// the terminal, whose ResponseFromTerminal holds the message.
        /// </summary>
        internal void HandleMessageFromPos(AutoConnectedTerminal terminal)
        {
            RenneVo.Instance.HandleClientMessage(terminal);
        }
    }
}
