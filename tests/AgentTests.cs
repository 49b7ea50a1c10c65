/*
 * Sends point-of-sale XML requests to the agent at Agent.Port through AgentClient, over a real
 * socket, and checks the reply each gets by the XML path of its root. A terminal must be opened
 * before a transfer on it is accepted. The tests also check that two requests in one write each
 * get a reply, and that clients which reset their connection leave the agent accepting. Error
 * replies must leave the same connection usable.
 */
using System.Net.Sockets;
using System.Xml;
using ValnoLio.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Point-of-sale requests to the running agent over a real socket.
    /// </summary>
    public class AgentTests
    {
        private const string Terminal = "71558801";

        [Fact]
        public void OpenAndTransferAmountAreAnsweredByTheTerminal()
        {
            using (AgentClient client = new AgentClient())
            {
                // Open comes first because a transfer on a terminal that is not open is rejected
                // with 8013, as the test below shows.
                client.Send(Requests.Open(Terminal, "ECR1"));
                Assert.NotNull(client.Receive(XmlTemplate.XlsTerminalReady));

                client.Send(Requests.TransferAmount(Terminal, "ECR1", 48, 255));
                XmlDocument localMode = client.Receive(XmlTemplate.XlsLocalmode);
                // The amount 255 given to TransferAmount comes back as the text "255" in
                // TotalAmount.
                Assert.Equal("255", XmlUtils.GetNodeValue(localMode, XmlTemplate.XlsLocalmode + "/TotalAmount"));
                Assert.Equal(Terminal, XmlUtils.GetNodeValue(localMode, XmlTemplate.XlsResponseHeader + "/@TerminalID"));
            }
        }

        [Fact]
        public void RequestsInOneWriteAreEachAnswered()
        {
            using (AgentClient client = new AgentClient())
            {
                // Both documents go out in one Send, so the agent has to find two requests in one
                // read and answer each one.
                client.Send(Requests.Make(XmlTemplate.KeepAliveRequest, "71558805", "ECR1"), Requests.TransferAmount("71558805", "ECR1", 48, 100));
                Assert.NotNull(client.Receive(XmlTemplate.XlsxKeepAlive));
                Assert.NotNull(client.Receive(XmlTemplate.XlsMethodRejected));
            }
        }

        [Fact]
        public void ClientsThatResetAtOnceLeaveTheAgentAccepting()
        {
            int port = Agent.Port;
            for (int i = 0; i < 5; i++)
            {
                TcpClient reset = new TcpClient("127.0.0.1", port);
                // Linger on with a zero timeout makes Close reset the connection instead of ending
                // it normally; five such clients come before the real one.
                reset.LingerState = new LingerOption(true, 0);
                reset.Close();
            }
            using (AgentClient client = new AgentClient())
            {
                client.Send(Requests.Make(XmlTemplate.KeepAliveRequest, "71558805", "ECR1"));
                Assert.NotNull(client.Receive(XmlTemplate.XlsxKeepAlive));
            }
        }

        [Fact]
        public void TransferAmountBeforeOpenIsRejected()
        {
            using (AgentClient client = new AgentClient())
            {
                client.Send(Requests.TransferAmount("71558805", "ECR1", 48, 100));
                XmlDocument rejected = client.Receive(XmlTemplate.XlsMethodRejected);
                // This test opens no terminal, so the transfer is refused with code 8013.
                Assert.Equal("8013", XmlUtils.GetNodeValue(rejected, XmlTemplate.XlsMethodRejected + "/Code"));
            }
        }

        [Fact]
        public void UnknownTerminalAndMalformedRequestGetErrorReplies()
        {
            using (AgentClient client = new AgentClient())
            {
                client.Send(Requests.TransferAmount("12345678", "ECR1", 48, 100));
                // 12345678 is not a terminal the agent knows, so it answers with error 8004.
                Assert.Equal("8004", XmlUtils.GetNodeValue(client.Receive(XmlTemplate.XlsError), XmlTemplate.XlsError + "/ErrorCode"));

                // An amount that is not a number fails in the conversion, not in the agent.
                XmlDocument request = Requests.TransferAmount("71558805", "ECR1", 48, 100);
                XmlUtils.SetNodeValue(request, XmlTemplate.XlsTransferAmount + "/Amount1", "");
                client.Send(request);
                Assert.Equal("8014", XmlUtils.GetNodeValue(client.Receive(XmlTemplate.XlsError), XmlTemplate.XlsError + "/ErrorCode"));

                // A keep-alive after the two errors shows that the connection still gets answers.
                client.Send(Requests.Make(XmlTemplate.KeepAliveRequest, "71558805", "ECR1"));
                Assert.NotNull(client.Receive(XmlTemplate.XlsxKeepAlive));
            }
        }
    }
}
