/*
 * Runs the agent as a separate process with delegated communication and TLS turned on, listening
 * on a free port. One test makes a self-signed certificate with openssl in the agent's folder and
 * starts the agent. It then connects over TLS 1.2, sends a terminal id frame, and waits for the
 * terminal to be listed and its ini file to appear. The other test starts the agent with no
 * certificate and expects exit code 1 and a log line about the missing file.
 */
using System.Diagnostics;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The agent with DelegateCommunication=1 and EnableTls=1.
    /// </summary>
    public class TlsTests
    {
        private readonly int renneVoPort = Agent.FreePort();

        private AgentProcess TlsAgent()
        {
            return new AgentProcess("DelegateCommunication=1", "RenneVoPort=" + renneVoPort, "EnableTls=1");
        }

        /// <summary>
        /// Runs an outside tool in the given folder and fails the test unless the tool exits with
        /// code 0 within thirty seconds; the file name and arguments become the failure message.
        /// </summary>
        private static void Run(string file, string arguments, string dir)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = dir, UseShellExecute = false });
            Assert.True(process.WaitForExit(30000) && process.ExitCode == 0, file + " " + arguments);
        }

        [Fact]
        public void TlsTerminalRegisters()
        {
            using (AgentProcess agent = TlsAgent())
            {
                // A self-signed certificate, opened with the password that TcpServerSocket holds.
                Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=localhost", agent.Dir);
                Run("openssl", "pkcs12 -export -in cert.pem -inkey key.pem -out localhost.pfx -passout pass:<certificate-password> -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1", agent.Dir);
                agent.Start();
                using (TcpClient tcp = AgentProcess.Connect(renneVoPort))
                using (SslStream ssl = new SslStream(tcp.GetStream(), false, (sender, certificate, chain, errors) => true))
                {
                    // The validation callback given to the stream accepts any server certificate,
                    // so the self-signed one passes, and "localhost" matches the subject set by
                    // the first openssl call.
                    ssl.AuthenticateAsClient("localhost", null, SslProtocols.Tls12, false);
                    byte[] frame = DelegateCommunicationTests.IdFrame("71550010");
                    ssl.Write(frame, 0, frame.Length);
                    Assert.True(DelegateCommunicationTests.WaitFor(() => DelegateCommunicationTests.Listed("71550010", agent.Port) != null));
                    Assert.True(File.Exists(Path.Combine(agent.Dir, "BaxiIniFiles", "71550010_baxi.ini")));
                }
            }
        }

        [Fact]
        public void AgentWithoutCertificateExitsWithOne()
        {
            using (AgentProcess agent = TlsAgent())
            {
                Process process = agent.Start();
                Assert.True(process.WaitForExit(20000));
                Assert.Equal(1, process.ExitCode);
                Assert.Contains("Certificate file missing", File.ReadAllText(Directory.GetFiles(Path.Combine(agent.Dir, "logfiles"))[0]));
            }
        }
    }
}
