/*
 * Runs the configuration window's controller against the shared agent over a single connection
 * kept in a class fixture. Each terminal list the agent sends goes into one queue. Tests take one
 * list for each request or change, in the order the lists arrive. Adding, editing and removing
 * terminals are checked in the agent's list, in MultiterminalConfig.xml and in the per-terminal
 * ini files. Connection tests are checked through OnTestConnectionResponse. SortableBindingList's
 * Find is checked without the agent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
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
        /// <summary>
        /// One connection for all the tests, because the socket and its receive thread belong to
        /// the controller.
        /// </summary>
        public readonly MultiterminalConfigCtrl Ctrl = new MultiterminalConfigCtrl("127.0.0.1", Agent.Port);
        public readonly BlockingCollection<List<Terminal>> Lists = new BlockingCollection<List<Terminal>>();
        public readonly List<Terminal> FirstList;

        public ConfigCtrlFixture()
        {
            Assert.True(Ctrl.ConnectToBaxiAgentServer());
            // The handler is added before the first request so that list is caught. Every later
            // list, whichever test caused it, goes into Lists.
            Ctrl.OnGetListOfTerminalsFromXmlConfig += list => Lists.Add(list);
            Ctrl.RequestListOfTerminalsFromXmlConfig();
            // FirstList stays null if no list arrives within 5 seconds.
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

        /// <summary>
        /// Takes the oldest list not yet taken. A test that skips one would leave it to be read as
        /// a later answer, so tests call this after each change even when they ignore the result.
        /// </summary>
        private List<Terminal> NextList()
        {
            List<Terminal> list;
            Assert.True(fixture.Lists.TryTake(out list, 5000), "no terminal list from the agent");
            return list;
        }

        [Fact]
        public void ListOfTerminalsIsReceived()
        {
            // 71558804 is set up in the test files as a TCP terminal that no one has opened.
            Assert.Contains(fixture.FirstList, t => t.Id == "71558804" && t.ConnectionType == "TCP" && t.IsTerminalConnected == bool.FalseString);
        }

        [Fact]
        public void AddEditAndRemoveChangeTheXmlAndTheIniFiles()
        {
            string ini = Path.Combine(iniDir, "81000001_baxi.ini");

            // "6100" ends up as SocketListenerPort in the new ini and "9" as PosId in the list.
            ctrl.AddNewTerminal("81000001", "Till 9", "1", "6100", "", "", "9", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000001" && t.PosId == "9");
            Assert.Contains("Id=\"81000001\"", File.ReadAllText(xmlFile));
            Assert.Contains("SocketListenerPort=6100", File.ReadAllText(ini));

            ctrl.EditTerminal("81000001", "Till 10", "1", "6200", "", "", "9", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000001" && t.Name == "Till 10");
            Assert.Contains("Name=\"Till 10\"", File.ReadAllText(xmlFile));
            Assert.Contains("SocketListenerPort=6200", File.ReadAllText(ini));

            // RemoveTerminal takes the Terminal object from the controller's own list, not an id.
            ctrl.RemoveTerminal(ctrl.TerminalList.First(t => t.Id == "81000001"));
            Assert.DoesNotContain(NextList(), t => t.Id == "81000001");
            Assert.DoesNotContain("81000001", File.ReadAllText(xmlFile));
            Assert.False(File.Exists(ini));
            // Removing deletes the ini but keeps a copy under a backup_ name.
            Assert.True(File.Exists(Path.Combine(iniDir, "backup_81000001_baxi.ini")));
        }

        [Fact]
        public void DuplicateIdIsNotAddedButAnIdThatIsAnotherPosIdIs()
        {
            string before = File.ReadAllText(xmlFile);

            ctrl.AddNewTerminal("71558804", "Other", "1", "6300", "", "", "2", "TCP");
            // The duplicate add still sends a list, and the XML file stays the same byte for byte.
            Assert.Single(NextList(), t => t.Id == "71558804");
            Assert.Equal(before, File.ReadAllText(xmlFile));

            // This PosId is the same text as the id added next, and that add must still succeed.
            ctrl.AddNewTerminal("81000004", "Till 4", "1", "6500", "", "", "81000005", "TCP");
            NextList();
            ctrl.AddNewTerminal("81000005", "Till 5", "1", "6600", "", "", "4", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000005" && t.Name == "Till 5");
        }

        [Fact]
        public void TerminalWithoutIniIsEditedAndRemoved()
        {
            ctrl.AddNewTerminal("81000002", "No ini", "1", "6400", "", "", "3", "TCP");
            NextList();
            // The ini is deleted, so the edit and the remove below must work without it.
            File.Delete(Path.Combine(iniDir, "81000002_baxi.ini"));

            ctrl.EditTerminal("81000002", "Still no ini", "1", "6400", "", "", "3", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000002" && t.Name == "Still no ini");

            ctrl.RemoveTerminal(ctrl.TerminalList.First(t => t.Id == "81000002"));
            Assert.DoesNotContain(NextList(), t => t.Id == "81000002");
            Assert.DoesNotContain("81000002", File.ReadAllText(xmlFile));
        }

        [Fact]
        public void RepeatedListRequestAndALongListWithAResponseBehindItAreAllHandled()
        {
            BlockingCollection<string> statuses = new BlockingCollection<string>();
            ctrl.OnTestConnectionResponse += (id, state) => statuses.Add(id + " " + state);
            ctrl.RequestListOfTerminalsFromXmlConfig();
            NextList();

            // A list longer than one read.
            string name = new string('n', 6000);
            ctrl.AddNewTerminal("81000006", name, "1", "6700", "", "", "6", "TCP");
            Assert.Contains(NextList(), t => t.Id == "81000006" && t.Name == name);

            // A list handled slowly, as a window does on its own thread: the long list and the
            // answer to a test wait in the socket meanwhile, the answer in the read that ends the list.
            MultiterminalConfigCtrl.OnGetListOfTerminalsFromXmlConfigReceived slow = list => Thread.Sleep(500);
            ctrl.OnGetListOfTerminalsFromXmlConfig += slow;
            ctrl.RequestListOfTerminalsFromXmlConfig();
            ctrl.EditTerminal("81000006", name, "1", "6800", "", "", "6", "TCP");
            // With the slow handler the two lists and this reply wait in the socket. The reply
            // comes in the same read that ends the last list, and it must still reach
            // OnTestConnectionResponse.
            ctrl.TestConnection("71558804");
            // This is the list from the request above; the one after it comes from the edit.
            NextList();
            ctrl.OnGetListOfTerminalsFromXmlConfig -= slow;
            Assert.Contains(NextList(), t => t.Id == "81000006" && t.Name == name);
            string status;
            Assert.True(statuses.TryTake(out status, 5000), "the response behind the list was lost");
            Assert.Equal("71558804 NotConnected", status);

            // The terminal is removed again so later tests that share the agent and its files do
            // not see it.
            ctrl.RemoveTerminal(ctrl.TerminalList.First(t => t.Id == "81000006"));
            NextList();
        }

        [Fact]
        public void FindPassesOverRowsWithoutAValue()
        {
            SortableBindingList<Terminal> list = new SortableBindingList<Terminal>(new[] { new Terminal { Id = "1", Name = null }, new Terminal { Id = "2", Name = "Till" } });
            PropertyDescriptor name = TypeDescriptor.GetProperties(typeof(Terminal))["Name"];

            // The row whose Name is null is passed over, and the match is at index 1.
            Assert.Equal(1, ((IBindingList)list).Find(name, "Till"));
            // Find gives -1 when no row matches.
            Assert.Equal(-1, ((IBindingList)list).Find(name, "Bar"));
        }

        [Fact]
        public void TestConnectionAnswersWhetherTheTerminalIsOpen()
        {
            BlockingCollection<string> statuses = new BlockingCollection<string>();
            ctrl.OnTestConnectionResponse += (id, state) => statuses.Add(id + " " + state);
            string status;

            ctrl.TestConnection("71558803");
            Assert.True(statuses.TryTake(out status, 5000));
            // No client has opened 71558803 yet, so the agent reports NotConnected.
            Assert.Equal("71558803 NotConnected", status);

            using (AgentClient client = new AgentClient())
            {
                // Opening the terminal from another client changes the next answer to Connected.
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
