using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using MultiterminalConfiguration;
using MultiterminalXMLHandler;
using Xunit;

namespace Tests
{
    /// <summary>
    /// One controller, connected as the window connects it: its socket and its receive thread are
    /// shared by all its users, so the tests share it too.
    /// </summary>
    public class ConfigCtrlFixture : IDisposable
    {
        public readonly MultiterminalConfigCtrl Ctrl = new MultiterminalConfigCtrl("127.0.0.1", Agent.Port);
        public readonly BlockingCollection<List<Terminal>> Lists = new BlockingCollection<List<Terminal>>();
        public readonly List<Terminal> FirstList;

        public ConfigCtrlFixture()
        {
            Assert.True(Ctrl.ConnectTobaxiAgentServer());
            Ctrl.OnGetListOfTerminalsFromXmlConfig += list => Lists.Add(list);
            Ctrl.RequestListOFTerminalsFromXmlConfig();
            Lists.TryTake(out FirstList, 5000);
        }

        public void Dispose()
        {
            Ctrl.CloseConnectionToBaxi();
        }
    }

    /// <summary>
    /// The configuration window's controller against the running agent.
    /// </summary>
    public class MultiterminalConfigTests : IClassFixture<ConfigCtrlFixture>
    {
        private readonly ConfigCtrlFixture fixture;
        private readonly MultiterminalConfigCtrl ctrl;
        private readonly string xmlFile = Path.Combine(TestFiles.Dir, "MultiterminalConfig.xml");
        private readonly string iniDir = Path.Combine(TestFiles.Dir, "BaxiIniFiles");

        public MultiterminalConfigTests(ConfigCtrlFixture fixture)
        {
            this.fixture = fixture;
            ctrl = fixture.Ctrl;
        }

        private List<Terminal> NextList()
        {
            List<Terminal> list;
            Assert.True(fixture.Lists.TryTake(out list, 5000), "no terminal list from the agent");
            return list;
        }

        [Fact]
        public void ListOfTerminalsIsReceived()
        {
            Assert.Contains(fixture.FirstList, t => t.Id == "71558804" && t.ConnectionType == "TCP" && t.IsTerminalConnected == bool.FalseString);
        }

        [Fact]
        public void AddEditAndRemoveChangeTheXmlAndTheIniFiles()
        {
            string ini = Path.Combine(iniDir, "81000001_baxi.ini");

            ctrl.AddNewTerminal("81000001", "Till 9", "1", "6100", "", "", "9", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000001" && t.PosId == "9");
            Assert.Contains("Id=\"81000001\"", File.ReadAllText(xmlFile));
            Assert.Contains("SocketListenerPort=6100", File.ReadAllText(ini));

            ctrl.EditTerminal("81000001", "Till 10", "1", "6200", "", "", "9", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000001" && t.Name == "Till 10");
            Assert.Contains("Name=\"Till 10\"", File.ReadAllText(xmlFile));
            Assert.Contains("SocketListenerPort=6200", File.ReadAllText(ini));

            ctrl.RemoveTerminal(ctrl.TerminalList.First(t => t.Id == "81000001"));
            Assert.DoesNotContain(NextList(), t => t.Id == "81000001");
            Assert.DoesNotContain("81000001", File.ReadAllText(xmlFile));
            Assert.False(File.Exists(ini));
            Assert.True(File.Exists(Path.Combine(iniDir, "backup_81000001_baxi.ini")));
        }

        [Fact]
        public void DuplicateIdIsNotAddedAndRemovalWithoutIniKeepsTheXml()
        {
            string before = File.ReadAllText(xmlFile);

            ctrl.AddNewTerminal("71558804", "Other", "1", "6300", "", "", "2", "TCP");
            Assert.Single(NextList(), t => t.Id == "71558804");
            Assert.Equal(before, File.ReadAllText(xmlFile));

            ctrl.AddNewTerminal("81000002", "No ini", "1", "6400", "", "", "3", "TCP");
            NextList();
            string withTerminal = File.ReadAllText(xmlFile);
            File.Delete(Path.Combine(iniDir, "81000002_baxi.ini"));
            ctrl.RemoveTerminal(ctrl.TerminalList.First(t => t.Id == "81000002"));
            Assert.Contains(NextList(), t => t.Id == "81000002");
            Assert.Contains("Id=\"81000002\"", File.ReadAllText(xmlFile));
            Assert.Equal(withTerminal.Replace("\r", ""), File.ReadAllText(xmlFile).Replace("\r", ""));
        }

        [Fact]
        public void TestConnectionAnswersWhetherTheTerminalIsOpen()
        {
            BlockingCollection<string> statuses = new BlockingCollection<string>();
            ctrl.OnTestConnectionResponse += (id, state) => statuses.Add(id + " " + state);
            string status;

            ctrl.TestConnection("71558803");
            Assert.True(statuses.TryTake(out status, 5000));
            Assert.Equal("71558803 NotConnected", status);

            using (AgentClient client = new AgentClient())
            {
                client.Send(Requests.Open("71558803", "ECR3"));
                Assert.NotNull(client.Receive(ValnoLio.Xml.XmlTemplate.XlsTerminalReady));
                ctrl.TestConnection("71558803");
                Assert.True(statuses.TryTake(out status, 5000));
                Assert.Equal("71558803 Connected", status);
                Assert.True(ctrl.GetIsTerminalConnected("71558803"));
            }
        }
    }
}
