using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml;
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
        private readonly HashSet<MessageConverter> subscribed = new HashSet<MessageConverter>();

        public void OnReceivedMessage(object sender, DataHolder dataHolder, bool abort)
        {
            ConnectedClient client = dataHolder.connectedClient;
            XmlDocument request = XmlUtils.XmlFromString(Encoding.UTF8.GetString(dataHolder.dataMessageReceived));
            string terminalId = XmlUtils.GetNodeValue(request, XmlTemplate.XlsRequestHeader + "/@TerminalID");
            string ecrId = XmlUtils.GetNodeValue(request, XmlTemplate.XlsRequestHeader + "/@ECRID");

            if (XPathUtil.XmlXpathMatch(request, "NetsRequest/KeepAlive"))
            {
                Send(client, WithHeader(XmlTemplate.XmlProtocolKeepAlive, ecrId, terminalId));
            }
            else if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigRequest))
            {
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
                MessageConverter converter = Converter(terminalId);
                if (converter == null)
                {
                    Send(client, Error(ErrorCodes.CLIENT_CONFIGURATION_ERROR, "Terminal " + terminalId + " is not configured", ecrId, terminalId));
                    return;
                }
                lock (converter)
                {
                    lock (terminalClients)
                    {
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
                        converter.RaiseError(ErrorCodes.FORMAT_ERROR, e.Message, ecrId, terminalId);
                    }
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
                if (MultiTerminalService.BaxiTable == null || !MultiTerminalService.BaxiTable.TryGetValue(terminalId, out converter))
                    return null;
                if (subscribed.Add(converter))
                {
                    converter.TerminalID = terminalId;
                    converter.OnOutput += OnConverterOutput;
                }
                return converter;
            }
        }

        private void OnConverterOutput(object sender, XmlDocument xml, bool broadcast)
        {
            string terminalId = ((MessageConverter)sender).TerminalID;
            if (XPathUtil.XmlXpathMatch(xml, XmlTemplate.XlsTerminalReady))
                MultiTerminalService.UpdateIsTerminalConnected(terminalId, true);
            if (XPathUtil.XmlXpathMatch(xml, XmlTemplate.XlsIsBMStatus))
                MultiTerminalService.UpdateIsTerminalInBankMode(terminalId, Convert.ToBoolean(XmlUtils.GetNodeValue(xml, XmlTemplate.XlsIsBMStatus + "/Text")));

            IEnumerable<ConnectedClient> clients;
            if (broadcast)
            {
                clients = AsyncSocketListener.Instance.ConnectedClients.Values.ToList();
            }
            else
            {
                lock (terminalClients)
                {
                    HashSet<ConnectedClient> set;
                    clients = terminalClients.TryGetValue(terminalId, out set) ? set.ToList() : new List<ConnectedClient>();
                }
            }
            foreach (ConnectedClient client in clients)
            {
                if (client.Socket.Connected)
                    Send(client, xml);
            }
        }

        private XmlDocument HandleMultiterminalConfigRequest(XmlDocument request)
        {
            string path = XmlTemplate.XlsMultiterminalConfigRequest + "/";
            if (XPathUtil.XmlXpathMatch(request, XmlTemplate.XlsMultiterminalConfigTestConnectionTerminalRequest))
            {
                string id = XmlUtils.GetNodeValue(request, XmlTemplate.XlsMultiterminalConfigTestConnectionTerminalRequest + "/@Id");
                string status = MultiTerminalService.GetIsTerminalInBankMode(id) ? "InBankMode"
                    : MultiTerminalService.BaxiTable.ContainsKey(id) && MultiTerminalService.GetIsTerminalConncected(id) ? "Connected" : "NotConnected";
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
            XmlNode parent = list.SelectSingleNode(XmlTemplate.XlsMultiterminalConfigResponse);
            parent.RemoveAll();
            parent.AppendChild(list.ImportNode(XmlUtils.XmlFromString(MultiTerminalService.CreateMultiTerminalConfigListResponse()).DocumentElement, true));
            return list;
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

        private static XmlDocument WithHeader(string template, string ecrId, string terminalId)
        {
            XmlDocument xml = XmlUtils.XmlFromString(template);
            XmlUtils.SetNodeAttribute(xml, XmlTemplate.XlsResponseHeader, "ECRID", ecrId);
            XmlUtils.SetNodeAttribute(xml, XmlTemplate.XlsResponseHeader, "TerminalID", terminalId);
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
                SocketListenerCore.Instance.SendMessage(new DataHolder { connectedClient = client, dataMessageSend = Encoding.UTF8.GetBytes(xml.OuterXml) });
            }
            catch (Exception e)
            {
                Logger.Warn("Sending to client " + client.RemoteEndPointStr + " failed: " + e.Message);
            }
        }
    }
}
