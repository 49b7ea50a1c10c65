/*
 * Runs its own agent process with OPIInterface=1. Before start, the HTTP address in its config is
 * rewritten to a free port, and then the test waits until the agent port and the HTTP port both
 * accept connections. The terminal is opened over the agent port, then transaction XML is posted
 * over HTTP. The reply must be the answer to that request, and a request without WSNo must be
 * refused at once. Enter then has to stop the agent with exit code 0.
 */
using System.IO;
using System.Net;
using System.Xml;
using ValnoLio.Xml;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The HTTPS transaction service, started by the agent with OPIInterface=1, over real HTTP.
    /// </summary>
    public class OpiTests
    {
        private static XmlDocument Post(int port, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create("http://localhost:" + port + "/Post");
            request.Method = "POST";
            request.ContentType = "application/xml";
            // The 30-second timeout gives the agent time to get the terminal's answer before the
            // reply is sent.
            request.Timeout = 30000;
            using (StreamWriter writer = new StreamWriter(request.GetRequestStream()))
                writer.Write(body);
            XmlDocument response = new XmlDocument();
            using (WebResponse answer = request.GetResponse())
                response.Load(answer.GetResponseStream());
            return response;
        }

        [Fact]
        public void TransactionIsAnsweredByTheTerminalAndABadRequestAtOnceThenTheAgentStopsOnEnter()
        {
            int httpPort = Agent.FreePort();
            using (AgentProcess agent = new AgentProcess("OPIInterface=1", "OPIInterfaceRequestTimeout=1"))
            {
                string config = Path.Combine(agent.Dir, "ValnoLio.exe.config");
                // The copied config is changed before Start, so the service listens on httpPort
                // and not on the address in the template.
                File.WriteAllText(config, File.ReadAllText(config).Replace("http://localhost:6010/", "http://localhost:" + httpPort + "/"));
                agent.Start();
                // Connect retries until something listens and is closed at once; it only waits for
                // startup.
                AgentProcess.Connect(agent.Port).Close();
                AgentProcess.Connect(httpPort).Close();
                using (AgentClient client = new AgentClient(agent.Port))
                {
                    // The terminal is opened first, so the transaction reaches an open terminal.
                    client.Send(Requests.Open("71558801", "ECR1"));
                    Assert.NotNull(client.Receive(XmlTemplate.XlsTerminalReady));
                }

                XmlDocument good = Post(httpPort, "<TransactionRequest><WSNo>71558801</WSNo><SequenceNo>42</SequenceNo><TransType>48</TransType><TransAmount>1250</TransAmount></TransactionRequest>");
                Assert.Equal("00", good.SelectSingleNode("TransactionResponse/RespCode").InnerText);
                Assert.Equal("42", good.SelectSingleNode("TransactionResponse/SequenceNo").InnerText);
                Assert.Equal("48", good.SelectSingleNode("TransactionResponse/TransType").InnerText);
                // TransAmount 1250 shows up as "12.50" in PrintData, two decimals from the minor
                // units.
                Assert.Contains("12.50", good.SelectSingleNode("TransactionResponse/PrintData").InnerText);

                // Each request is answered with its own reply, not the one before.
                XmlDocument next = Post(httpPort, "<TransactionRequest><WSNo>71558801</WSNo><SequenceNo>45</SequenceNo><TransType>48</TransType><TransAmount>300</TransAmount></TransactionRequest>");
                Assert.Equal("45", next.SelectSingleNode("TransactionResponse/SequenceNo").InnerText);
                // 300 shows up as "3.00", so this reply belongs to the second request and not the
                // first.
                Assert.Contains("3.00", next.SelectSingleNode("TransactionResponse/PrintData").InnerText);

                // Without WSNo the request is answered with 06 and BAD REQUEST.
                XmlDocument bad = Post(httpPort, "<TransactionRequest><SequenceNo>43</SequenceNo><TransType>48</TransType><TransAmount>100</TransAmount></TransactionRequest>");
                Assert.Equal("06", bad.SelectSingleNode("TransactionResponse/RespCode").InnerText);
                Assert.Equal("BAD REQUEST", bad.SelectSingleNode("TransactionResponse/RespText").InnerText);

                // Stop presses Enter, waits up to 20 seconds and returns the exit code.
                Assert.Equal(0, agent.Stop());
            }
        }
    }
}
