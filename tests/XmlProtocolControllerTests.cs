/*
 * Drives the sample ECR's controller against the agent at Agent.Port and against a bare loopback
 * listener. The local-mode, rejected and disconnected events of each controller push their info
 * text into one of three blocking queues. Next then drains a queue until a text contains the
 * expected fragment. The tests cover opening followed by a payment and a properties query, a
 * payment made before opening, and a socket closed by the server.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using XmlProtocolSampleApp;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The sample ECR's controller against the running agent.
    /// </summary>
    public class XmlProtocolControllerTests
    {
        private readonly BlockingCollection<string> localMode = new BlockingCollection<string>();
        private readonly BlockingCollection<string> rejected = new BlockingCollection<string>();
        private readonly BlockingCollection<string> disconnected = new BlockingCollection<string>();

        private XmlProtocolController Controller(string terminalId, int port)
        {
            XmlProtocolController ctrl = new XmlProtocolController(new SampleEcr.TerminalConnectionConfiguration
            {
                TerminalId = terminalId, EcrId = "SampleTest", AgentIP = "127.0.0.1", AgentPort = port
            });
            ctrl.OnLocalModeReceived += (info, append) => localMode.Add(info);
            ctrl.OnMethodRejectedReceived += (info, append) => rejected.Add(info);
            ctrl.OnSocketDisconnectedReceived += (info, append) => disconnected.Add(info);
            return ctrl;
        }

        /// <summary>
        /// Takes texts in arrival order and discards those that don't match. It returns null once
        /// no text arrives for five seconds; each take restarts that wait, so a steady flow of
        /// non-matching texts can make it wait longer.
        /// </summary>
        private static string Next(BlockingCollection<string> texts, string containing)
        {
            string text;
            while (texts.TryTake(out text, 5000))
            {
                if (text.Contains(containing))
                    return text;
            }
            return null;
        }

        [Fact]
        public void OpenThenCardPaymentRaisesLocalModeWithTheAmount()
        {
            XmlProtocolController ctrl = Controller("71558802", Agent.Port);
            ctrl.OpenConnection();
            Assert.NotNull(Next(localMode, "Result: 1"));

            ctrl.CardPayment("255", "48", "", "");
            Assert.NotNull(Next(localMode, "TotalAmount: 255"));

            ctrl.GetBaxiProps();
            Assert.NotNull(Next(localMode, "TerminalID: 71558802"));
            ctrl.CloseConnection();
        }

        [Fact]
        public void PaymentBeforeOpenRaisesMethodRejected()
        {
            XmlProtocolController ctrl = Controller("71558805", Agent.Port);
            ctrl.CardPayment("100", "48", "", "");
            Assert.NotNull(Next(rejected, "Info: TERMINAL_NOT_CONNECTED"));
            ctrl.CloseConnection();
        }

        [Fact]
        public void ClosedSocketRaisesSocketDisconnected()
        {
            // Port 0 lets the system pick a free port, which is read back from LocalEndpoint and
            // put into the controller's configuration.
            TcpListener server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            XmlProtocolController ctrl = Controller("71558802", ((IPEndPoint)server.LocalEndpoint).Port);
            ctrl.OpenConnection();
            // Accepting the connection and closing it at once ends it from the server side, which
            // is what the disconnected event is expected to report.
            server.AcceptTcpClient().Close();
            Assert.NotNull(Next(disconnected, "disconnected"));
            server.Stop();
        }
    }
}
