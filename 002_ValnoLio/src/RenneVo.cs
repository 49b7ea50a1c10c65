using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using ValnoLio.Log;
using ValnoLio.PropertyHandlers;
using MultiterminalXMLHandler;

namespace ValnoLio
{
    /// <summary>
    /// Singleton front for TcpServerSocket. It sets up the listener, forwards terminal add and
    /// remove to the shared terminal register and the handlers, and routes messages between
    /// terminals and the registered receive delegate.
    /// </summary>
    public class RenneVo
    {
        public const int maxSimultaneousAcceptOps = 10;

        public const int receivePrefixLength = 4;

        public const int sendPrefixLength = 4;

        public const int opsToPreAlloc = 2;

        private static RenneVo _instance;

        public static RenneVo Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RenneVo();
                }
                return _instance;
            }
        }

        public void Start()
        {
            // Listens on every local interface. The TLS flag comes from the EnableTls setting
            // through Convert.ToBoolean.
            var endpoint = new IPEndPoint(IPAddress.Any, Setting.RenneVoPort);
            TcpServerSocket.Instance.SetLocalEndPoint(endpoint);
            TcpServerSocket.Instance.EnableTls = Convert.ToBoolean(Setting.EnableTls);
            TcpServerSocket.Instance.TerminalHandleEvent += TerminalHandled;
            var result = TcpServerSocket.Instance.StartListening();

            // StartListening returns false when the TLS certificate cannot be loaded or the
            // listener cannot start. In that case the process exits with code 1, and when watchProgramFlow is 1 it first waits
            // for Enter so the console output can be read.
            if (!result)
            {
                if (Setting.watchProgramFlow == 1)
                {
                    Console.ReadLine();
                }
                // The log is written on a task of its own: flush it, or the reason is lost.
                Logger.Instance.Dispose();
                Environment.Exit(1);
            }

            // Start never returns once listening has begun. Accepts and receives run on async
            // callbacks while the calling thread stays here, asleep rather than spinning a core.
            while (true)
            {
                System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
        }

        public event TerminalHandlingEvent OnHandleTerminal;

        public event TerminalIdReceivedEventHandler OnTerminalIdReceived;

        /// <summary>
        /// Both branches update MultiTerminalService before raising OnHandleTerminal, so handlers
        /// always see the register already changed.
        /// </summary>
        private void TerminalHandled(AutoConnectedTerminal term, bool toAdd)
        {
            if (toAdd)
            {
                // add in multiterminal xml handler
                MultiTerminalService.AddNewTerminalForDelegateComm(term.IpAddressNoDots, Setting.DelegateCommunication.ToString(), Setting.RenneVoPort.ToString());

                if (OnHandleTerminal != null)
                {
                    OnHandleTerminal(term, toAdd);
                }
            }
            else
            {
                // remove from multiterminal xml handler
                MultiTerminalService.RemoveAutoConnectedTerminal(term);
                if (OnHandleTerminal != null)
                {
                    OnHandleTerminal(term, toAdd);
                }
            }
        }

        public void HandleClientMessage(AutoConnectedTerminal terminal)
        {
            // The first byte of the received buffer selects the command, and 99 carries the
            // terminal id.
            var command = terminal.ResponseFromTerminal.Buffer[0];

            switch (command)
            {
                case 99:
                    // Set terminalId
                    terminal.SetTerminalId();
                    // The event is raised only when SetTerminalId produced a non-empty id. The
                    // message is forwarded in either case.
                    if (OnTerminalIdReceived != null && !string.IsNullOrEmpty(terminal.TerminalId))
                    {
                        OnTerminalIdReceived(terminal);
                    }
                    SendMessageToCynoliaNet(terminal);
                    break;
                default:
                    SendMessageToCynoliaNet(terminal);
                    break;
            }
        }

        private void SendMessageToCynoliaNet(AutoConnectedTerminal term)
        {
            // Passes the whole buffer together with its Len. ReceiveMessageFromTerm must be
            // registered first, because invoking a null delegate throws NullReferenceException.
            term.ReceiveMessageFromTerm(term.ResponseFromTerminal.Buffer, term.ResponseFromTerminal.Len);
        }

        public void StopListening()
        {
            try
            {
                // Give some time to RenneVo to send last messages to Delegate
                System.Threading.Thread.Sleep(1000);
                TcpServerSocket.Instance.StopListening();
            }
            catch (Exception exc)
            {
                Logger.Msg(exc.ToString());
            }
        }

        public bool IsOpenDelegate(string terminalId)
        {
            lock (TcpServerSocket.Instance.TerminalList)
                return TcpServerSocket.Instance.TerminalList.Any(x => x.TerminalId == terminalId);
        }

        public void CloseConnectionDelegate(string terminalId)
        {
            TcpServerSocket.Instance.RemoveSocketConnection(terminalId);
        }

        public void SendMessageToTerminalDelegate(string terminalId, byte[] buffer, int length)
        {
            // terminalId may be either a TerminalId or an IpAddressNoDots value, and the first
            // match wins. Unknown ids are ignored without any error. The first length bytes of
            // the buffer are sent.
            var terminal = TcpServerSocket.Instance.FindTerminal(terminalId);
            if (terminal == null)
            {
                return;
            }

            TcpServerSocket.Instance.StartSending(terminal, buffer.Take(length).ToArray());
        }

        public void RegisterReceiveMessageFromTerminalDelegate(string terminalId, object sendMessageFromTerminal)
        {
            var terminal = TcpServerSocket.Instance.FindTerminal(terminalId);
            if (terminal != null)
            {
                // The delegate arrives as object and is converted to ReceiveMessageFromTerminal.
                // If no listed terminal matches, nothing is registered.
                terminal.ReceiveMessageFromTerm = DelegateUtility.Cast<AutoConnectedTerminal.ReceiveMessageFromTerminal>((Delegate)sendMessageFromTerminal);
            }
        }
    }
}
