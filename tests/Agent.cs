using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using ValnoLio.HandleConnectionRequest;

namespace Tests
{
    /// <summary>
    /// One agent worker for the whole test run, started the way OnStart starts it, on a free port
    /// set through baxiagentserver.ini; its terminal list is written fresh first. The terminals
    /// listed here each belong to one test class, so no test sees another's terminal state.
    /// </summary>
    public static class Agent
    {
        public static readonly string[] Terminals = { "71558801", "71558802", "71558803", "71558804", "71558805" };
        public static readonly int Port = FreePort();
        public static readonly BaxiAgentWorker Worker = new BaxiAgentWorker();

        static Agent()
        {
            TestFiles.Init();
            TestFiles.WriteIni("LogPath=" + TestFiles.LogDir, "AgentServerPort=" + Port, "MaxBufferSize=10240", "AgentLogLevel=0");
            string iniDir = Path.Combine(TestFiles.Dir, "BaxiIniFiles");
            foreach (string ini in Directory.GetFiles(iniDir, "*_baxi.ini"))
                File.Delete(ini);
            foreach (string id in Terminals)
                File.Copy(Path.Combine(iniDir, "baxiTemplate.ini"), Path.Combine(iniDir, id + "_baxi.ini"));
            File.WriteAllText(Path.Combine(TestFiles.Dir, "MultiterminalConfig.xml"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<MultiBaxi>\r\n" +
                string.Concat(Terminals.Select(id => "  <Terminal Id=\"" + id + "\" Name=\"Counter " + id + "\" PosId=\"1\" Connection=\"TCP\" />\r\n")) +
                "</MultiBaxi>\r\n");
            Worker.Run();
        }

        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }

    /// <summary>
    /// A point-of-sale client of the agent: each document framed with a 4-byte big-endian length.
    /// </summary>
    public class AgentClient : IDisposable
    {
        private readonly TcpClient tcp = new TcpClient();
        private readonly BlockingCollection<XmlDocument> received = new BlockingCollection<XmlDocument>();

        public AgentClient() : this(Agent.Port)
        {
        }

        public AgentClient(int port)
        {
            tcp.Connect(IPAddress.Loopback, port);
            new Thread(Read) { IsBackground = true }.Start();
        }

        /// <summary>
        /// The documents, each framed, in one write.
        /// </summary>
        public void Send(params XmlDocument[] xmls)
        {
            byte[] frames = xmls.SelectMany(xml =>
            {
                byte[] body = Encoding.UTF8.GetBytes(xml.OuterXml);
                byte[] prefix = BitConverter.GetBytes(body.Length);
                Array.Reverse(prefix);
                return prefix.Concat(body);
            }).ToArray();
            tcp.GetStream().Write(frames, 0, frames.Length);
        }

        /// <summary>
        /// The next document that has the path, passing over the others; null after five seconds.
        /// </summary>
        public XmlDocument Receive(string xpath)
        {
            XmlDocument xml;
            while (received.TryTake(out xml, 5000))
            {
                if (xml.SelectSingleNode(xpath) != null)
                    return xml;
            }
            return null;
        }

        private void Read()
        {
            try
            {
                BinaryReader reader = new BinaryReader(tcp.GetStream());
                byte[] prefix;
                while ((prefix = reader.ReadBytes(4)).Length == 4)
                {
                    Array.Reverse(prefix);
                    XmlDocument xml = new XmlDocument();
                    xml.LoadXml(Encoding.UTF8.GetString(reader.ReadBytes(BitConverter.ToInt32(prefix, 0))));
                    received.Add(xml);
                }
            }
            catch (Exception)
            {
            }
        }

        public void Dispose()
        {
            tcp.Close();
        }
    }
}
