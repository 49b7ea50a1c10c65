/*
 * Passes XML messages between socket clients and terminal converters. OnReceivedMessage decodes
 * each request and answers keep-alive and configuration requests itself. Any other request is
 * recorded under the header's terminal id and fed to that terminal's MessageConverter, which
 * Converter finds in MultiTerminalService.BaxiTable. Converter subscribes OnConverterOutput once
 * per converter, so everything a converter emits comes back through it to the recorded clients or,
 * when flagged broadcast, to every connected client. OnSendToBaxi drives the same converters for
 * HTTPS-service transactions and collects their output with a temporary handler. Where both locks
 * are needed, a converter's lock is taken before terminalClients' lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
using BaxiWcfService;
using BaxiWcfService.Models;
using MultiterminalXMLHandler;
using PrineTix;
using SocketAsyncServer;
using ValnoLio.Log;
using ValnoLio.Miscellaneous;
using ValnoLio.PropertyHandlers;
using ValnoLio.Xml;

namespace ValnoLio.HandleBaxiMessages
{
    /// <summary>
    /// The agent's core: routes each client request to the terminal it names and each terminal
    /// response back to the clients of that terminal, and answers keep-alive and multiterminal
    /// configuration requests itself.
    /// </summary>
    public class BaxiMessageHandler
    {
        /// <summary>
        /// The clients that sent requests for each terminal id.
        /// </summary>
        private readonly Dictionary<string, HashSet<ConnectedClient>> terminalClients = new Dictionary<string, HashSet<ConnectedClient>>();
        /// <summary>
        /// The converters whose output is subscribed. Its lock also guards MultiTerminalService's
        /// lists, which configuration requests and connecting terminals change on their own threads.
        /// </summary>
        private readonly HashSet<MessageConverter> subscribed = new HashSet<MessageConverter>();

        /// <summary>
        /// Runs for each message the listener delivers. The checks run in this order: keep-alive,
        /// configuration, a document with no root element, and then a terminal request. An error
        /// reply goes straight back to the sender, and that request goes no further.
        /// </summary>
        public void OnReceivedMessage(object sender, DataHolder dataHolder, bool abort)
        {
            ConnectedClient client = dataHolder.connectedClient;
            XmlDocument request = XmlUtils.XmlFromString(Encoding.UTF8.GetString(dataHolder.dataMessageReceived));
            // Both header values are read before dispatch, so every reply, errors included, can
            // carry the ids the client sent.
            string terminalId = XmlUtils.GetNodeValue(request, XmlTemplate.XlsRequestHeader + "/@TerminalID");
            string ecrId = XmlUtils.GetNodeValue(request, XmlTemplate.XlsRequestHeader + "/@ECRID");

            if (XPathUtil.XmlXpathMatch(request, "NetsRequest/KeepAlive"))
            {
                Send(client, WithHeader(XmlTemplate.XmlProtocolKeepAlive, ecrId, terminalId));
            }
            else if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigRequest))
            {
                // The reply is built and sent inside the lock, so the list it returns already
                // includes this request's add, edit or remove, and no other change can land in
                // between.
                lock (subscribed)
                {
                    Send(client, HandleMultiterminalConfigRequest(request));
                }
            }
            else if (request.DocumentElement == null)
            {
                Send(client, Error(ErrorCodes.FORMAT_ERROR, "The request is not an XML document", ecrId, terminalId));
            }
            else
            {
                // Looking the converter up also subscribes its output on first use, before any
                // input reaches it.
                MessageConverter converter = Converter(terminalId);
                if (converter == null)
                {
                    Send(client, Error(ErrorCodes.CLIENT_CONFIGURATION_ERROR, "Terminal " + terminalId + " is not configured", ecrId, terminalId));
                    // Returning here keeps unconfigured ids out of terminalClients.
                    return;
                }
                // The converter's lock serialises requests for one terminal, including those from
                // OnSendToBaxi, while requests for different terminals run in parallel.
                lock (converter)
                {
                    lock (terminalClients)
                    {
                        // The sender is recorded before Input runs, so output the converter raises
                        // for this request already finds it; the set ignores a client that is
                        // added again on later requests.
                        if (!terminalClients.ContainsKey(terminalId))
                            terminalClients[terminalId] = new HashSet<ConnectedClient>();
                        terminalClients[terminalId].Add(client);
                    }
                    try
                    {
                        converter.Input(request);
                    }
                    catch (Exception e)
                    {
                        Logger.Warn("Request for terminal " + terminalId + " failed: " + e.Message);
                        // The failure is reported through the converter rather than sent to this
                        // client directly.
                        converter.RaiseError(ErrorCodes.FORMAT_ERROR, e.Message, ecrId, terminalId);
                    }
                    // Checked after Input, whether or not it threw, so a Close request always
                    // marks the terminal disconnected.
                    if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsClose))
                        MultiTerminalService.UpdateIsTerminalConnected(terminalId, false);
                }
            }
        }

        /// <summary>
        /// The converter of a configured terminal, its output subscribed once; null for an unknown id.
        /// </summary>
        private MessageConverter Converter(string terminalId)
        {
            lock (subscribed)
            {
                MessageConverter converter;
                // A missing table counts the same as an unknown id.
                if (MultiTerminalService.BaxiTable == null || !MultiTerminalService.BaxiTable.TryGetValue(terminalId, out converter))
                    return null;
                // HashSet.Add returns true only the first time, so the handler is attached exactly
                // once per converter. For terminal T1 the first request subscribes and the second
                // finds the converter present and skips; without this check each output would be
                // sent once per earlier request.
                if (subscribed.Add(converter))
                {
                    // OnConverterOutput reads this to map the sender back to its terminal.
                    converter.TerminalID = terminalId;
                    converter.OnOutput += OnConverterOutput;
                }
                return converter;
            }
        }

        /// <summary>
        /// Receives every document a subscribed converter emits, updates the terminal's shared
        /// state from it, then forwards it.
        /// </summary>
        private void OnConverterOutput(object sender, XmlDocument xml, bool broadcast)
        {
            string terminalId = ((MessageConverter)sender).TerminalID;
            if (XPathUtil.XmlXpathMatch(xml, XmlTemplate.XlsTerminalReady))
                MultiTerminalService.UpdateIsTerminalConnected(terminalId, true);
            // Convert.ToBoolean accepts only True or False text, in any case, and throws a
            // FormatException on any other value.
            if (XPathUtil.XmlXpathMatch(xml, XmlTemplate.XlsIsBMStatus))
                MultiTerminalService.UpdateIsTerminalInBankMode(terminalId, Convert.ToBoolean(XmlUtils.GetNodeValue(xml, XmlTemplate.XlsIsBMStatus + "/Text")));

            IEnumerable<ConnectedClient> clients;
            // A broadcast goes to every client connected to the listener, whether or not it sent
            // anything for this terminal.
            if (broadcast)
            {
                clients = AsyncSocketListener.Instance.ConnectedClients.Values.ToList();
            }
            else
            {
                lock (terminalClients)
                {
                    HashSet<ConnectedClient> set;
                    // The recipients are copied, so sending happens outside the lock while other
                    // threads keep adding clients.
                    clients = terminalClients.TryGetValue(terminalId, out set) ? set.ToList() : new List<ConnectedClient>();
                }
            }
            foreach (ConnectedClient client in clients)
            {
                if (client.Socket.Connected)
                    Send(client, xml);
            }
        }

        /// <summary>
        /// Runs with the subscribed lock held. A test-connection request gets its own status reply;
        /// add, edit and remove change the configuration and then fall through, like any other
        /// request, to the full terminal list.
        /// </summary>
        private XmlDocument HandleMultiterminalConfigRequest(XmlDocument request)
        {
            if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigTestConnectionTerminalRequest))
            {
                string id = XmlUtils.GetNodeValue(request, XmlTemplate.XlsMultiterminalConfigTestConnectionTerminalRequest + "/@Id");
                // Bank mode wins over connection state: a terminal in bank mode reports InBankMode
                // even if not connected, a configured and connected one reports Connected, and
                // anything else reports NotConnected.
                string status = MultiTerminalService.GetIsTerminalInBankMode(id) ? "InBankMode"
                    : MultiTerminalService.BaxiTable.ContainsKey(id) && MultiTerminalService.GetIsTerminalConnected(id) ? "Connected" : "NotConnected";
                XmlDocument response = XmlUtils.XmlFromString(XmlTemplate.XmlMultiterminalTestConnectionTerminalResponse);
                XmlUtils.SetNodeAttribute(response, XmlTemplate.XlsMultiterminalConfigTestConnectionTerminalResponse, "Id", id);
                XmlUtils.SetNodeAttribute(response, XmlTemplate.XlsMultiterminalConfigTestConnectionTerminalResponse, "Status", status);
                return response;
            }
            if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigAddNewTerminal))
                MultiTerminalService.AddNewTerminal(request);
            else if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigEditTerminal))
                MultiTerminalService.EditTerminal(request);
            else if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigRemoveTerminal))
                MultiTerminalService.RemoveTerminal(XmlUtils.GetNodeValue(request, XmlTemplate.XlsMultiterminalConfigRemoveTerminal + "/@Id"));

            // Every other request is answered with the list as it stands now.
            XmlDocument list = XmlUtils.XmlFromString(XmlTemplate.XmlGetListOfTerminalsFromXmlConfigResponse);
            // The template's response node is emptied, attributes included, and replaced by the
            // generated list, which ImportNode must first copy into this document because it was
            // parsed from another string.
            XmlNode parent = list.SelectSingleNode(XmlTemplate.XlsMultiterminalConfigResponse);
            parent.RemoveAll();
            parent.AppendChild(list.ImportNode(XmlUtils.XmlFromString(MultiTerminalService.CreateMultiTerminalConfigListResponse()).DocumentElement, true));
            return list;
        }

        /// <summary>
        /// A transaction from the HTTPS service (OPI): a TransferAmount to the terminal named by
        /// WSNo, whose local-mode result goes back as a TransactionResponse. A terminal that gives
        /// no result leaves the service to answer when its wait runs out.
        /// </summary>
        public void OnSendToBaxi(object sender, RequestEventArgs e)
        {
            TransactionRequest data = e.Data;
            MessageConverter converter = Converter(data.WSNo);
            if (converter == null)
            {
                Logger.Warn("OPI request for terminal " + data.WSNo + ", which is not configured");
                return;
            }
            XmlDocument request = WithHeader(XmlTemplate.TransferAmount, "OPI", data.WSNo);
            // Only Amount1 carries money: the second and third amount slots are zeroed, and a
            // missing TransAmount becomes 0.
            foreach (string field in new[] { "Amount2", "Amount3", "Type2", "Type3" })
                XmlUtils.SetNodeValue(request, XmlTemplate.XlsTransferAmount + "/" + field, "0");
            XmlUtils.SetNodeValue(request, XmlTemplate.XlsTransferAmount + "/TransactionType", data.TransType);
            XmlUtils.SetNodeValue(request, XmlTemplate.XlsTransferAmount + "/Amount1", data.TransAmount ?? "0");

            XmlDocument localMode = null;
            StringBuilder printData = new StringBuilder();
            // Keeps the last local-mode document seen and appends the print text of each output in
            // order.
            OutputEventHandler capture = (s, xml, broadcast) =>
            {
                if (XPathUtil.XmlXpathMatch(xml, XmlTemplate.XlsLocalmode))
                    localMode = xml;
                printData.Append(XmlUtils.GetNodeValue(xml, XmlTemplate.XlsPrintText + "/Text"));
            };
            // The converter lock keeps any other request for this terminal from running while
            // capture is attached, so only this transaction's output is collected.
            // OnConverterOutput stays subscribed, so the same output also reaches the terminal's
            // socket clients.
            lock (converter)
            {
                converter.OnOutput += capture;
                try
                {
                    converter.Input(request);
                }
                catch (Exception ex)
                {
                    Logger.Warn("OPI request for terminal " + data.WSNo + " failed: " + ex.Message);
                }
                // Removed outside the try, so the handler is detached even when Input throws; only
                // output raised before Input returns is captured.
                converter.OnOutput -= capture;
            }
            if (localMode == null)
                return;

            string result = XmlTemplate.XlsLocalmode + "/";
            // Result 0 is the only accepted value. Result 0 gives RespCode 00 and APPROVED, while
            // Result 5 or a missing Result gives 06 with the terminal's RejectionReason.
            bool accepted = XmlUtils.GetNodeValue(localMode, result + "Result") == "0";
            XmlDocument response = XmlUtils.XmlFromString(XmlTemplate.OPIResponse);
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPISequenceNo, data.SequenceNo);
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPITransType, data.TransType);
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIRespCode, accepted ? "00" : "06");
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIRespText, accepted ? "APPROVED" : XmlUtils.GetNodeValue(localMode, result + "RejectionReason"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIRRN, XmlUtils.GetNodeValue(localMode, result + "SequenceNumber"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIIssuerId, XmlUtils.GetNodeValue(localMode, result + "IssuerID"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIPAN, XmlUtils.GetNodeValue(localMode, result + "TruncatedPAN"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIAuthCode, XmlUtils.GetNodeValue(localMode, result + "StanAuth"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsMerchantId, XmlUtils.GetNodeValue(localMode, result + "SiteID"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsTerminalID, XmlUtils.GetNodeValue(localMode, result + "TerminalID"));
            XmlUtils.SetNodeValue(response, XmlTemplate.XlsOPIPrintData, printData.ToString());
            // The reply travels back through the HTTPS service's handler, matched to the waiting
            // request by WSNo.
            BaxiHttpsServiceContext.Instance.MessageHandler.SendToEcr(new SendEventArgs { WSNo = data.WSNo, Xml = response.OuterXml });
        }

        public void HandleAutoConnectedTerminal(object term, bool toAdd)
        {
            AutoConnectedTerminal terminal = (AutoConnectedTerminal)term;
            Logger.Msg("Terminal " + (toAdd ? "connected from " : "disconnected from ") + terminal.IpAddressStr);
            if (terminal.TerminalId != null)
            {
                lock (subscribed)
                {
                    MultiTerminalService.UpdateIsTerminalConnected(terminal.TerminalId, toAdd);
                }
            }
        }

        /// <summary>
        /// Moves a terminal known so far by its address to its own id. The entry under the dotless
        /// IP is renamed, its connection entry updated and the terminal marked connected, all in
        /// one lock, so a configuration request never sees the step half done.
        /// </summary>
        public void SetTerminalId(object term)
        {
            AutoConnectedTerminal terminal = (AutoConnectedTerminal)term;
            lock (subscribed)
            {
                MultiTerminalService.ChangeIpAddressToTerminalId(terminal.IpAddressNoDots, terminal.TerminalId,
                    Setting.DelegateCommunication.ToString(), Setting.RenneVoPort.ToString());
                MultiTerminalService.UpdateConnectionList(terminal.TerminalId, terminal.IpAddressStr, "DelegateCommunication", "");
                MultiTerminalService.UpdateIsTerminalConnected(terminal.TerminalId, true);
            }
            Logger.Msg("Terminal " + terminal.TerminalId + " registered from " + terminal.IpAddressStr);
        }

        /// <summary>
        /// A request or response template with its header filled.
        /// </summary>
        private static XmlDocument WithHeader(string template, string ecrId, string terminalId)
        {
            XmlDocument xml = XmlUtils.XmlFromString(template);
            // The header is the XmlConstData.MessageHeader child of whatever root the template
            // has, so one helper fills request and response templates alike.
            string header = xml.DocumentElement.Name + "/" + XmlConstData.MessageHeader;
            XmlUtils.SetNodeAttribute(xml, header, "ECRID", ecrId);
            XmlUtils.SetNodeAttribute(xml, header, "TerminalID", terminalId);
            return xml;
        }

        private static XmlDocument Error(int code, string text, string ecrId, string terminalId)
        {
            XmlDocument xml = WithHeader(XmlTemplate.Error, ecrId, terminalId);
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsError + "/ErrorCode", code.ToString());
            XmlUtils.SetNodeValue(xml, XmlTemplate.XlsError + "/ErrorString", text);
            return xml;
        }

        private static void Send(ConnectedClient client, XmlDocument xml)
        {
            try
            {
                // A failed send is logged, not thrown, so one dead client cannot stop the
                // broadcast loop in OnConverterOutput.
                SocketListenerCore.Instance.SendMessage(new DataHolder { connectedClient = client, dataMessageSend = Encoding.UTF8.GetBytes(xml.OuterXml) });
            }
            catch (Exception e)
            {
                Logger.Warn("Sending to client " + client.RemoteEndPointStr + " failed: " + e.Message);
            }
        }
    }
}
