/*
 * Starts the terminal listener (RenneVo) once in the test process on a free port and wires it to
 * the agent core's handlers. The tests then play terminals over plain TCP. A frame is two length
 * bytes, high byte first, then the body. A terminal sends its id frame first, and it counts as
 * registered once the agent's terminal list shows it. One test runs its own agent process to see
 * it exit with 1 when the terminal port is taken.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Xml;
using MultiterminalXMLHandler;
using ValnoLio;
using ValnoLio.PropertyHandlers;
using ValnoLio.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Terminals that connect to the agent (RenneVo), started as OnStart starts it with
    /// DelegateCommunication=1, and handed to the agent's core.
    /// </summary>
    public class DelegateCommunicationTests
    {
        /// <summary>
        /// The static initializer runs StartRenneVo once, before any test of this class can read
        /// RenneVoPort.
        /// </summary>
        private static readonly int RenneVoPort = StartRenneVo();

        private static int StartRenneVo()
        {
            Agent.Worker.ToString();
            // The settings are set before Run is called. EnableTls 0 lets the test terminals talk
            // plain TCP without a TLS handshake.
            Setting.DelegateCommunication = 1;
            Setting.RenneVoPort = Agent.FreePort();
            Setting.EnableTls = 0;
            new RenneVoWorker().Run(new TerminalHandlingEvent(Agent.Worker.Core.HandleAutoConnectedTerminal),
                new TerminalIdReceivedEventHandler(Agent.Worker.Core.SetTerminalId));
            return Setting.RenneVoPort;
        }

        /// <summary>
        /// The frame a terminal sends its id in: command 99, then the TLD field of tag 1002.
        /// </summary>
        public static byte[] IdFrame(string terminalId)
        {
            // For "71550001" the body is 99, "1002", 0x1F, "0008", 0x1F, the eight id bytes and
            // 0x1E, which makes 20 bytes.
            byte[] body = new byte[] { 99 }.Concat(Encoding.ASCII.GetBytes("1002\u001f" + terminalId.Length.ToString("D4") + "\u001f" + terminalId + "\u001e")).ToArray();
            // The first length byte is 0 and the second is body.Length cast to a byte, so only
            // bodies up to 255 bytes are framed right; the id above gives 0, 20.
            return new byte[] { 0, (byte)body.Length }.Concat(body).ToArray();
        }

        private static TcpClient ConnectedTerminal(string terminalId)
        {
            TcpClient terminal = null;
            // Up to 50 tries 100 ms apart, about 5 seconds, for the listener to come up.
            for (int i = 0; i < 50 && terminal == null; i++)
            {
                try
                {
                    terminal = new TcpClient("127.0.0.1", RenneVoPort);
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // The id frame must be the first thing the terminal sends.
            terminal.GetStream().Write(IdFrame(terminalId), 0, IdFrame(terminalId).Length);
            // Registration happens on the agent's side, so the list is polled until the id shows
            // up.
            Assert.True(WaitFor(() => Listed(terminalId) != null), "terminal not registered");
            return terminal;
        }

        /// <summary>
        /// The terminal as the agent's configuration list shows it; null when it is not listed.
        /// </summary>
        public static Terminal Listed(string terminalId, int port = 0)
        {
            // Port 0 means the shared agent; each call opens its own connection and closes it.
            using (AgentClient client = new AgentClient(port == 0 ? Agent.Port : port))
            {
                client.Send(Requests.Make(XmlTemplate.XmlGetListOfTerminalsFromXmlConfigRequest, "NA", "MultiterminalConfig"));
                // The first child element under the response holds the terminal list XML, which
                // XMLHandler turns into Terminal objects.
                XmlNode list = client.Receive(XmlTemplate.XlsMultiterminalConfigResponse).SelectSingleNode(XmlTemplate.XlsMultiterminalConfigResponse + "/*");
                return XMLHandler.DeserializeTerminal(list.OuterXml).FirstOrDefault(t => t.Id == terminalId);
            }
        }

        public static bool WaitFor(Func<bool> condition, int seconds = 5)
        {
            // Checks the condition ten times a second. With the default of 5 seconds that is up to
            // 50 sleeps. The condition is checked once more at the end, so the result is its state
            // at return.
            for (int i = 0; i < seconds * 10 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }

        private static byte[] Read(TcpClient terminal, int count)
        {
            byte[] buffer = new byte[count];
            // A read that gets nothing for 5 seconds throws, so the test fails instead of hanging.
            terminal.ReceiveTimeout = 5000;
            int read = 0;
            // A stream Read can return fewer bytes than asked, so reads go on until count bytes
            // are in.
            while (read < count)
                read += terminal.GetStream().Read(buffer, read, count - read);
            return buffer;
        }

        [Fact]
        public void TerminalIdIsRegisteredListedAndItsIniRenamed()
        {
            using (TcpClient terminal = ConnectedTerminal("71550001"))
            {
                Terminal listed = Listed("71550001");
                Assert.Equal("DelegateCommunication", listed.ConnectionType);
                Assert.Equal(bool.TrueString, listed.IsTerminalConnected);
                string ini = File.ReadAllText(Path.Combine(TestFiles.Dir, "BaxiIniFiles", "71550001_baxi.ini"));
                Assert.Contains("DelegateCommunication=1", ini);
                Assert.Contains("SocketListenerPort=" + RenneVoPort, ini);
                // No file matching 127001*_baxi.ini is left, so the ini ends up under the
                // terminal's id.
                Assert.Empty(Directory.GetFiles(Path.Combine(TestFiles.Dir, "BaxiIniFiles"), "127001*_baxi.ini"));
            }
        }

        [Fact]
        public void EmptyFrameIsAnsweredWithAnEmptyFrame()
        {
            using (TcpClient terminal = ConnectedTerminal("71550002"))
            {
                // A frame that announces length 0 and has no body.
                terminal.GetStream().Write(new byte[] { 0, 0 }, 0, 2);
                Assert.Equal(new byte[] { 0, 0 }, Read(terminal, 2));
            }
        }

        [Fact]
        public void MessagesToAndFromTheTerminalGoThroughTheDelegates()
        {
            using (TcpClient terminal = ConnectedTerminal("71550003"))
            {
                RenneVo.Instance.SendMessageToTerminalDelegate("71550003", new byte[] { 7, 8, 9 }, 3);
                // The three bytes go out with the length prefix 0, 3 in front of them.
                Assert.Equal(new byte[] { 0, 3, 7, 8, 9 }, Read(terminal, 5));
                // Only the given length of a longer buffer goes out.
                RenneVo.Instance.SendMessageToTerminalDelegate("71550003", new byte[] { 4, 5, 6, 0, 0 }, 3);
                Assert.Equal(new byte[] { 0, 3, 4, 5, 6 }, Read(terminal, 5));

                BlockingCollection<string> received = new BlockingCollection<string>();
                // Each message that arrives from the terminal is handed to this delegate with a
                // buffer and a length; only that length is read from the buffer.
                RenneVo.Instance.RegisterReceiveMessageFromTerminalDelegate("71550003",
                    new Action<byte[], int>((buffer, length) => received.Add(Encoding.ASCII.GetString(buffer, 0, length))));
                terminal.GetStream().Write(new byte[] { 0, 3, (byte)'a', (byte)'b', (byte)'c' }, 0, 5);
                string message;
                Assert.True(received.TryTake(out message, 5000));
                Assert.Equal("abc", message);

                // A message that comes in two reads is handed on whole, once.
                terminal.GetStream().Write(new byte[] { 0, 5, (byte)'d', (byte)'e' }, 0, 4);
                Thread.Sleep(300);
                terminal.GetStream().Write(new byte[] { (byte)'f', (byte)'g', (byte)'h' }, 0, 3);
                Assert.True(received.TryTake(out message, 5000));
                Assert.Equal("defgh", message);
                // No second message turns up within 500 ms, so the split frame was handed on just
                // once.
                Assert.False(received.TryTake(out message, 500));
            }
        }

        [Fact]
        public void AgentWhoseTerminalPortIsTakenExitsWithOne()
        {
            // A listener held open on a free port makes that port taken for the agent.
            TcpListener taken = new TcpListener(IPAddress.Any, Agent.FreePort());
            taken.Start();
            try
            {
                using (AgentProcess agent = new AgentProcess("DelegateCommunication=1", "RenneVoPort=" + ((IPEndPoint)taken.LocalEndpoint).Port))
                {
                    Process process = agent.Start();
                    // The agent has to exit on its own within 20 seconds, without Stop.
                    Assert.True(process.WaitForExit(20000));
                    Assert.Equal(1, process.ExitCode);
                }
            }
            finally
            {
                taken.Stop();
            }
        }

        [Fact]
        public void SilentTerminalIsDroppedAndTakenOffTheList()
        {
            using (TcpClient terminal = ConnectedTerminal("71550004"))
            {
                // The terminal sends nothing after its id; the test waits up to 12 seconds for it
                // to leave the list.
                Assert.True(WaitFor(() => Listed("71550004") == null, 12));
                // Read returning 0 bytes means the agent has closed the connection.
                Assert.Equal(0, terminal.GetStream().Read(new byte[1], 0, 1));
                // The terminal's ini is kept under a backup_ name.
                Assert.True(File.Exists(Path.Combine(TestFiles.Dir, "BaxiIniFiles", "backup_71550004_baxi.ini")));
            }
        }
    }
}
