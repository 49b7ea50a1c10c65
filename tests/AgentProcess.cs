using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The agent from its real start, mono ValnoLio.exe, in an install folder of its own made from
    /// the tests' folder, with the settings a test gives.
    /// </summary>
    public class AgentProcess : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "agentprocess_" + Guid.NewGuid().ToString("N"));
        public readonly int Port = Agent.FreePort();
        private Process process;

        public AgentProcess(params string[] settings)
        {
            Directory.CreateDirectory(Path.Combine(Dir, "BaxiIniFiles"));
            foreach (string file in Directory.GetFiles(TestFiles.Dir))
                File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)));
            File.Copy(Path.Combine(TestFiles.Dir, "BaxiIniFiles", "baxiTemplate.ini"), Path.Combine(Dir, "BaxiIniFiles", "baxiTemplate.ini"));
            File.WriteAllLines(Path.Combine(Dir, "baxiagentserver.ini"), new[] { "LogPath=" + Path.Combine(Dir, "logfiles"), "AgentServerPort=" + Port });
            File.AppendAllLines(Path.Combine(Dir, "baxiagentserver.ini"), settings);
        }

        /// <summary>
        /// Starts the agent with its standard input held open, as Enter stops it.
        /// </summary>
        public Process Start()
        {
            process = Process.Start(new ProcessStartInfo("mono", "ValnoLio.exe") { WorkingDirectory = Dir, UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true });
            process.OutputDataReceived += (sender, e) => { };
            process.BeginOutputReadLine();
            return process;
        }

        /// <summary>
        /// Presses Enter, as a person stops the agent; its exit code.
        /// </summary>
        public int Stop()
        {
            process.StandardInput.WriteLine();
            Assert.True(process.WaitForExit(20000), "the agent did not stop on Enter");
            return process.ExitCode;
        }

        /// <summary>
        /// A connection to a port of the agent, once the agent listens on it.
        /// </summary>
        public static TcpClient Connect(int port)
        {
            TcpClient tcp = null;
            Assert.True(DelegateCommunicationTests.WaitFor(() =>
            {
                try { tcp = new TcpClient("127.0.0.1", port); return true; }
                catch (SocketException) { return false; }
            }, 20), "nothing listens on " + port);
            return tcp;
        }

        public void Dispose()
        {
            if (process != null && !process.HasExited)
                process.Kill();
        }
    }
}
