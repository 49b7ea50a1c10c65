/*
 * Speaks the agent's request protocol for the sample window. Each public call fills a template,
 * stamps its header with the configured ids, and Send writes it, opening the connection and a
 * background reader thread on first use. ReceiveResponses reads frames until the socket ends, and
 * Handle turns each frame into an event chosen by its first non-header element. Events fire on the
 * reader thread; only the properties form is posted to the window's thread. The closing flag,
 * shared by both threads, keeps a deliberate close from being reported as a drop.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using ValnoLio.Miscellaneous;
using ValnoLio.Xml;

namespace XmlProtocolSampleApp
{
    /// <summary>
    /// The client side of the agent's protocol: request documents from XmlTemplate's templates,
    /// each framed with its 4-byte big-endian length, and the responses read back on a background
    /// thread and handed to the window as readable text, a "Name: value" line for each field.
    /// </summary>
    public class XmlProtocolController
    {
        /// <summary>
        /// Each info delegate gets readable text and an append flag, which Handle always sets to
        /// true.
        /// </summary>
        public delegate void DisplayTextInfoReceivedEvent(string info, bool append);
        public delegate void PrintTextInfoReceivedEvent(string info, bool append);
        public delegate void LocalModeInfoReceivedEvent(string info, bool append);
        public delegate void LastFinancialResultInfoReceivedEvent(string info, bool append);
        public delegate void StdRspReceived(string respCode);
        public delegate void StdRspTLDReceived(string receivedTld);
        public delegate void OperatorConfirmationRequestReceivedEvent(int messageType, string infoText);

        public event DisplayTextInfoReceivedEvent OnDisplayTextReceived;
        public event DisplayTextInfoReceivedEvent OnMethodRejectedReceived;
        public event DisplayTextInfoReceivedEvent OnErrorReceived;
        public event PrintTextInfoReceivedEvent OnPrintTextReceived;
        public event LocalModeInfoReceivedEvent OnLocalModeReceived;
        public event LastFinancialResultInfoReceivedEvent OnLastFinancialResult;
        public event LocalModeInfoReceivedEvent OnTerminalReadyReceived;
        public event LocalModeInfoReceivedEvent OnJsonReceived;
        public event StdRspReceived OnStdRsp;
        public event StdRspTLDReceived OnTLDReceived;
        public event LocalModeInfoReceivedEvent OnSocketDisconnectedReceived;
        /// <summary>
        /// No response of the agent's protocol carries a PIN-bypass request, so this is never raised.
        /// </summary>
        public event OperatorConfirmationRequestReceivedEvent OnPinBypassRequestReceived;

        /// <summary>
        /// AdminCancel sends this as decimal text through admCode.ToString(), 12594.
        /// </summary>
        private const int ADM_CANCEL = 0x3132;
        /// <summary>
        /// Written into Type2 with ToString(), so the element holds the decimal text 51.
        /// </summary>
        private const int TYPE_CASHBACK = 0x33;

        private readonly SampleEcr.TerminalConnectionConfiguration config;
        /// <summary>
        /// The window's thread, where the terminal's properties form is shown.
        /// </summary>
        private readonly SynchronizationContext uiContext = SynchronizationContext.Current as System.Windows.Forms.WindowsFormsSynchronizationContext;
        private TcpClient tcp;
        /// <summary>
        /// Volatile because CloseConnection sets it on the caller's thread and the reader thread
        /// reads it when its loop ends.
        /// </summary>
        private volatile bool closing;

        public XmlProtocolController(SampleEcr.TerminalConnectionConfiguration config)
        {
            this.config = config;
        }

        /// <summary>
        /// There is no separate connect step: the first Send opens the socket.
        /// </summary>
        public void OpenConnection()
        {
            Send(Request(XmlTemplate.Open));
        }

        /// <summary>
        /// Close is sent before closing is set and the socket shut, so the request still goes out
        /// and the reader's exit is not reported as a drop. With no connection open, Send connects
        /// just to deliver it.
        /// </summary>
        public void CloseConnection()
        {
            Send(Request(XmlTemplate.Close));
            closing = true;
            tcp?.Close();
        }

        /// <summary>
        /// CardPayment and CashBack take the same path; only the arguments the window passes
        /// differ.
        /// </summary>
        public void CardPayment(string totalAmount, string transactionType, string cashBackAmount, string optionalData)
        {
            TransferAmount(transactionType, totalAmount, cashBackAmount, optionalData);
        }

        public void CashBack(string totalAmount, string transactionType, string cashBackAmount, string optionalData)
        {
            TransferAmount(transactionType, totalAmount, cashBackAmount, optionalData);
        }

        /// <summary>
        /// Amount1 is all the card is charged, the purchase and any cash back; the cash back part
        /// goes again as Amount2 of type 33 Cashback.
        /// </summary>
        private void TransferAmount(string transactionType, string purchaseAmount, string cashBackAmount, string optionalData)
        {
            // Text that is not a whole number counts as 0. Purchase 100 and cash back 20 give
            // Amount1 120, Type2 51 and Amount2 20; with no cash back, Type2 and Amount2 are both
            // 0.
            int purchase, cashBack;
            int.TryParse(purchaseAmount, out purchase);
            int.TryParse(cashBackAmount, out cashBack);
            XmlDocument xml = Request(XmlTemplate.TransferAmount);
            string path = XmlTemplate.XlsTransferAmount + "/";
            XmlUtils.SetNodeValue(xml, path + "TransactionType", transactionType);
            XmlUtils.SetNodeValue(xml, path + "OperId", "0000");
            XmlUtils.SetNodeValue(xml, path + "Amount1", (purchase + cashBack).ToString());
            XmlUtils.SetNodeValue(xml, path + "Type2", cashBack > 0 ? TYPE_CASHBACK.ToString() : "0");
            XmlUtils.SetNodeValue(xml, path + "Amount2", cashBack.ToString());
            XmlUtils.SetNodeValue(xml, path + "Type3", "0");
            XmlUtils.SetNodeValue(xml, path + "Amount3", "0");
            XmlUtils.SetNodeValue(xml, path + "OptionalData", optionalData);
            Send(xml);
        }

        public void AdminType(int admCode)
        {
            XmlDocument xml = Request(XmlTemplate.Administration);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsAdministration + "/OperId", "0000");
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsAdministration + "/AdmCode", admCode.ToString());
            Send(xml);
        }

        public void AdminCancel()
        {
            AdminType(ADM_CANCEL);
        }

        public void TransferCardData(string trackData)
        {
            XmlDocument xml = Request(XmlTemplate.TransferCardData);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsTransferCardData + "/Track2", trackData);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsTransferCardData + "/Origin", "0");
            Send(xml);
        }

        public void SendJson(string jsonData)
        {
            XmlDocument xml = Request(XmlTemplate.SendJson);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsSendJson + "/Data", jsonData);
            Send(xml);
        }

        /// <summary>
        /// The TLD bytes travel as text, their separators as the tokens Misc.StringToSeparators reads.
        /// </summary>
        public void SendTld(string tldType, byte[] tldField)
        {
            XmlDocument xml = Request(XmlTemplate.SendTld);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsSendTld + "/TldType", tldType);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsSendTld + "/Data", Misc.SeparatorsToString(Misc.BytesToString(tldField)));
            Send(xml);
        }

        public void GetBaxiProps()
        {
            Send(Request(XmlTemplate.GetBaxiProperties));
        }

        /// <summary>
        /// The properties to set as XML elements, one a property, e.g. &lt;TraceLevel&gt;2&lt;/TraceLevel&gt;.
        /// </summary>
        public void SetBaxiProps(string propertiesXml)
        {
            XmlDocument xml = Request(XmlTemplate.SetBaxiProperties);
            // InnerXml replaces the template's children. A malformed fragment throws XmlException
            // here, before Send, so it reaches the caller instead of OnSocketDisconnectedReceived.
            xml.SelectSingleNode(XmlTemplate.XlsSetBaxiProperties).InnerXml = propertiesXml;
            Send(xml);
        }

        public void SetBaxiProperties(Dictionary<string, string> properties)
        {
            XmlDocument xml = Request(XmlTemplate.SetBaxiProperties);
            XmlNode node = xml.SelectSingleNode(XmlTemplate.XlsSetBaxiProperties);
            // Each key becomes an element name, so a key that is not a valid XML name throws;
            // values are set as text and escaped.
            foreach (KeyValuePair<string, string> property in properties)
                node.AppendChild(xml.CreateElement(property.Key)).InnerText = property.Value;
            Send(xml);
        }

        /// <summary>
        /// The answer to an operator confirmation. No request of the agent's protocol carries it, and
        /// no confirmation request arrives (OnPinBypassRequestReceived), so there is nothing to send.
        /// </summary>
        public void SendConfirmationRequestReply(int messageType, bool accepted)
        {
            Console.WriteLine("Confirmation " + messageType + (accepted ? " accepted" : " refused") + ": not carried by the agent's protocol");
        }

        private XmlDocument Request(string template)
        {
            // The agent routes on this TerminalID and echoes both ids in its error and keep-alive
            // replies.
            XmlDocument xml = XmlUtils.XmlFromString(template);
            XmlUtils.SetNodeAttribute(xml, XmlTemplate.XlsRequestHeader, "ECRID", config.EcrId);
            XmlUtils.SetNodeAttribute(xml, XmlTemplate.XlsRequestHeader, "TerminalID", config.TerminalId);
            return xml;
        }

        /// <summary>
        /// Sends a request, connecting to the agent first when not connected.
        /// </summary>
        private void Send(XmlDocument xml)
        {
            try
            {
                // TcpClient.Connected reflects the last I/O, so a dropped link is noticed only
                // when a write fails; the next call then reconnects with a fresh client and
                // reader.
                if (tcp == null || !tcp.Connected)
                {
                    tcp = new TcpClient();
                    tcp.Connect(config.AgentIP, config.AgentPort);
                    // Reset so the new reader reports a later drop even after an earlier
                    // CloseConnection.
                    closing = false;
                    new Thread(ReceiveResponses) { IsBackground = true }.Start();
                }
                byte[] body = Encoding.UTF8.GetBytes(xml.OuterXml);
                // A 300-byte body gives the prefix 00 00 01 2C; the bytes are reversed on
                // little-endian machines to get that order.
                byte[] prefix = BitConverter.GetBytes(body.Length);
                if (BitConverter.IsLittleEndian)
                    Array.Reverse(prefix);
                NetworkStream stream = tcp.GetStream();
                stream.Write(prefix, 0, prefix.Length);
                stream.Write(body, 0, body.Length);
            }
            catch (Exception e)
            {
                // Connect and write failures are reported through this event rather than thrown to
                // the window.
                OnSocketDisconnectedReceived?.Invoke("No connection to the agent at " + config.AgentIP + ":" + config.AgentPort + ": " + e.Message + "\n", true);
            }
        }

        private void ReceiveResponses()
        {
            try
            {
                // The stream is taken once, so this thread serves only the connection that started
                // it.
                NetworkStream stream = tcp.GetStream();
                byte[] prefix = new byte[4];
                // A negative length makes the array allocation throw. That, a closed socket or any
                // other exception ends the loop the same way, silently.
                while (ReadFully(stream, prefix))
                {
                    if (BitConverter.IsLittleEndian)
                        Array.Reverse(prefix);
                    byte[] body = new byte[BitConverter.ToInt32(prefix, 0)];
                    if (!ReadFully(stream, body))
                        break;
                    Handle(XmlUtils.XmlFromString(Encoding.UTF8.GetString(body)));
                }
            }
            catch (Exception)
            {
            }
            // Only a drop the controller did not cause is reported.
            if (!closing)
                OnSocketDisconnectedReceived?.Invoke("Socket to the agent at " + config.AgentIP + ":" + config.AgentPort + " disconnected\n", true);
        }

        /// <summary>
        /// Read may return fewer bytes than asked, so this loops until the buffer is full; 0 means
        /// the peer closed, and the partial data is discarded.
        /// </summary>
        private static bool ReadFully(NetworkStream stream, byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0)
                    return false;
                read += n;
            }
            return true;
        }

        private void Handle(XmlDocument response)
        {
            // Picks the first element under the response root other than MessageHeader; a document
            // with another root, or with only a header, is ignored.
            XmlNode element = response.SelectSingleNode("NetsResponse/*[not(self::MessageHeader)]");
            if (element == null)
                return;
            string text = Readable(element);
            // Names not listed are ignored. Dfs13StdRsp passes its raw text and Dfs13TldReceived
            // its type and data joined by a space, while the others get the Readable text.
            switch (element.Name)
            {
                case "Dfs13DisplayText": OnDisplayTextReceived?.Invoke(text, true); break;
                case "MethodRejected": OnMethodRejectedReceived?.Invoke(text, true); break;
                case "Dfs13Error": OnErrorReceived?.Invoke(text, true); break;
                case "Dfs13PrintText": OnPrintTextReceived?.Invoke(text, true); break;
                case "Dfs13LocalMode": OnLocalModeReceived?.Invoke(text, true); break;
                case "Dfs13LastFinancialResult": OnLastFinancialResult?.Invoke(text, true); break;
                case "Dfs13TerminalReady": OnTerminalReadyReceived?.Invoke(text, true); break;
                case "Dfs13JsonReceived": OnJsonReceived?.Invoke(text, true); break;
                case "Dfs13StdRsp": OnStdRsp?.Invoke(element.InnerText); break;
                case "Dfs13TldReceived": OnTLDReceived?.Invoke(XmlUtils.GetNodeValue(response, XmlTemplate.XlsTldReceived + "/TldType") + " " + XmlUtils.GetNodeValue(response, XmlTemplate.XlsTldReceived + "/Data")); break;
                // Properties are both logged as text and shown in their form.
                case "BaxiProperties":
                    OnLocalModeReceived?.Invoke(text, true);
                    ShowProperties(element);
                    break;
                case "SetBaxiProperties": OnLocalModeReceived?.Invoke(text, true); break;
            }
        }

        /// <summary>
        /// The terminal's properties in their form, filled with the values the terminal gave; its
        /// Save sends the changes back through SetBaxiProperties.
        /// </summary>
        private void ShowProperties(XmlNode element)
        {
            // A repeated property name keeps its last value.
            Dictionary<string, string> values = new Dictionary<string, string>();
            foreach (XmlNode property in element.ChildNodes)
                values[property.Name] = property.InnerText;
            // Post queues the form onto the window's thread, where it belongs; without a captured
            // context nothing is shown.
            uiContext?.Post(state => new BaxiProperties(this, values).Show(), null);
        }

        /// <summary>
        /// The element's name, then a "Name: value" line for each of its fields.
        /// </summary>
        private static string Readable(XmlNode element)
        {
            // Only element children become lines. A Dfs13LocalMode element with a Result child
            // holding 0 gives the lines Dfs13LocalMode and Result: 0.
            StringBuilder text = new StringBuilder(element.Name + "\n");
            foreach (XmlNode field in element.ChildNodes)
            {
                if (field.NodeType == XmlNodeType.Element)
                    text.Append(field.Name + ": " + field.InnerText + "\n");
            }
            return text.ToString();
        }
    }
}
