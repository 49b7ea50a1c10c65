using System;
using System.Diagnostics;
using System.IO;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Authentication;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The agent with DelegateCommunication=1 and EnableTls=1, started from its real start
    /// (mono ValnoLio.exe) in an install folder of its own.
    /// </summary>
    public class TlsTests
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "agenttls_" + Guid.NewGuid().ToString("N"));
        private readonly int agentPort = Agent.FreePort();
        private readonly int renneVoPort = Agent.FreePort();

        public TlsTests()
        {
            Directory.CreateDirectory(Path.Combine(dir, "BaxiIniFiles"));
            foreach (string file in Directory.GetFiles(TestFiles.Dir))
                File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
            File.Copy(Path.Combine(TestFiles.Dir, "BaxiIniFiles", "baxiTemplate.ini"), Path.Combine(dir, "BaxiIniFiles", "baxiTemplate.ini"));
            File.WriteAllLines(Path.Combine(dir, "baxiagentserver.ini"), new[] { "LogPath=" + Path.Combine(dir, "logfiles"),
                "AgentServerPort=" + agentPort, "DelegateCommunication=1", "RenneVoPort=" + renneVoPort, "EnableTls=1" });
        }

        private Process StartAgent()
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "ValnoLio.exe") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            Process agent = Process.Start(start);
            agent.OutputDataReceived += (sender, e) => { };
            agent.BeginOutputReadLine();
            return agent;
        }

        private static void Run(string file, string arguments, string dir)
        {
            Process process = Process.Start(new ProcessStartInfo(file, arguments) { WorkingDirectory = dir, UseShellExecute = false });
            Assert.True(process.WaitForExit(30000) && process.ExitCode == 0, file + " " + arguments);
        }

        [Fact]
        public void TlsTerminalRegisters()
        {
            // A self-signed certificate, opened with the password that TcpServerSocket holds.
            Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout key.pem -out cert.pem -days 2 -subj /CN=localhost", dir);
            Run("openssl", "pkcs12 -export -in cert.pem -inkey key.pem -out localhost.pfx -passout pass:<certificate-password> -certpbe PBE-SHA1-3DES -keypbe PBE-SHA1-3DES -macalg sha1", dir);
            Process agent = StartAgent();
            try
            {
                TcpClient tcp = null;
                Assert.True(DelegateCommunicationTests.WaitFor(() =>
                {
                    try { tcp = new TcpClient("127.0.0.1", renneVoPort); return true; }
                    catch (SocketException) { return false; }
                }, 20));
                using (SslStream ssl = new SslStream(tcp.GetStream(), false, (sender, certificate, chain, errors) => true))
                {
                    ssl.AuthenticateAsClient("localhost", null, SslProtocols.Tls12, false);
                    byte[] frame = DelegateCommunicationTests.IdFrame("71550010");
                    ssl.Write(frame, 0, frame.Length);
                    Assert.True(DelegateCommunicationTests.WaitFor(() => DelegateCommunicationTests.Listed("71550010", agentPort) != null));
                    Assert.True(File.Exists(Path.Combine(dir, "BaxiIniFiles", "71550010_baxi.ini")));
                }
            }
            finally
            {
                agent.Kill();
            }
        }

        [Fact]
        public void AgentWithoutCertificateExitsWithOne()
        {
            Process agent = StartAgent();
            Assert.True(agent.WaitForExit(20000));
            Assert.Equal(1, agent.ExitCode);
            Assert.Contains("Certificate file missing", File.ReadAllText(Directory.GetFiles(Path.Combine(dir, "logfiles"))[0]));
        }
    }
}
