/*
 * Builds XML configuration requests for a terminal agent server, sends them over one client
 * socket, and parses the length-framed XML replies on a background thread. Each request method
 * fills a fixed template's empty attributes and sends it without waiting for an answer. Only two
 * kinds of reply are read back: the terminal list and the connection-test result, and both arrive
 * through the two delegate fields. The terminal list from a list reply is cached, and later
 * connection-test replies update it in place, so those replies and the two status getters depend
 * on a list reply having arrived first. Per-terminal ini files are read and overwritten directly
 * on the local disk, beside the assembly, without the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using ValnoLio.Miscellaneous;
using ValnoLio.Xml;
using MultiterminalXMLHandler;

namespace MultiterminalConfiguration
{
    /// <summary>
    /// Keys read from a terminal's ini file. Each name's ToString form is the text searched for
    /// before '=' in GetValuesFromBaxiIniBasedOnTerminalId, so renaming a member changes what is
    /// looked up.
    /// </summary>
    public enum BaxiIniProperty
    {
        SocketListener,
        SocketListenerPort,
        ComPort,
        BaudRate,
        DelegateCommunication
    }

    /// <summary>
    /// Holds one socket that both the request methods and the receive thread use. The two delegates
    /// are called on the receive thread, so handlers that touch WinForms controls have to marshal
    /// to the UI thread.
    /// </summary>
    public class MultiterminalConfigCtrl
    {
        public delegate void OnGetListOfTerminalsFromXmlConfigReceived(List<Terminal> list);
        public delegate void OnTestConnectionReceived(string termId, string status);

        /// <summary>
        /// Null until the first terminal-list reply is parsed. Each later list reply replaces it
        /// whole, and connection-test replies change its Terminal objects in place.
        /// </summary>
        private List<Terminal> _termList;
        private byte[] _messageReceived;
        public ClientSocketIO _socket;
        private Thread _receiveThread;
        public OnGetListOfTerminalsFromXmlConfigReceived OnGetListOfTerminalsFromXmlConfig;
        public OnTestConnectionReceived OnTestConnectionResponse;
        private static string DirDelimiter = Misc.GetDirectoryDelimiter();
        /// <summary>
        /// Set once when the type loads: the running assembly's directory plus the ini subfolder.
        /// It ends in a delimiter so a file name can be appended directly.
        /// </summary>
        private static string _pathtoBaxiIniFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + DirDelimiter + "BaxiIniFiles" + DirDelimiter;

        public List<Terminal> TerminalList
        {
            get { return _termList; }
        }

        public MultiterminalConfigCtrl(string serverIp, int serverPort)
        {
            // No connection is opened here; that happens in ConnectToBaxiAgentServer.
            _socket = new ClientSocketIO(serverIp, serverPort);
            
        }

        public bool ConnectToBaxiAgentServer()
        {
            // The result is the socket's IsConnected state read just after Connect returns. The
            // receive loop also runs only while that state is true.
            _socket.Connect();           
            return _socket.IsConnected;
        }

        public void CloseConnectionToBaxi()
        {
            _socket.CloseConnection();
        }


        /// <summary>
        /// The request is only sent here, and the empty list is returned at once. The real list
        /// arrives later through OnGetListOfTerminalsFromXmlConfig, on the receive thread and not
        /// the caller's. The first call starts the one receive thread that reads the socket.
        /// </summary>
        public List<Terminal> RequestListOfTerminalsFromXmlConfig()
        {
            //send request
            XmlDocument inData = new XmlDocument();

            // The template carries empty attributes, and SetNodeValue fills them below. Values are
            // set through the XML API instead of being spliced into the string, so they are
            // escaped as XML.
            inData.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                           "<NetsRequest>\r\n" +
                           "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                           "  <MultiterminalConfigRequest>\r\n" +
                           "    <GetListOfTerminalsFromXmlConfig />\r\n" +
                           "  </MultiterminalConfigRequest>\r\n" +
                           "</NetsRequest>");

            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@ECRID", "MultiterminalConfig");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@TerminalID", "NA");

            _socket.SendString(inData.InnerXml);

            // This is a background thread, so it does not keep the process alive after the form
            // closes. A second reader would split the frames between the two.
            if (_receiveThread == null)
            {
                _receiveThread = new Thread(ReceiveMessages);
                _receiveThread.IsBackground = true;
                _receiveThread.Priority = ThreadPriority.Normal;
                _receiveThread.Start();
            }

            return new List<Terminal>();
        }

        /// <summary>
        /// Runs on the background thread until the socket reports disconnected. Each non-empty read
        /// goes to the frame parser, and an empty read just loops to read again.
        /// </summary>
        public void ReceiveMessages()
        {
            while (_socket.IsConnected)
            {
                 var message = this._socket.ReceiveMessage();
                

                if (message.Length > 0)
                {
                    HandleReceivedMessages(message);
                }
            }   
        }

        /// <summary>
        /// A buffer may hold several frames. Each frame is a 4-byte big-endian length followed by
        /// that many bytes of ASCII XML. A trailing piece shorter than 4 bytes is completed from
        /// the next read, and a negative length stops parsing of the rest of the buffer.
        /// </summary>
        private void HandleReceivedMessages(byte[] rec)
        {
            // Offset of the next unread byte in rec. While parsing, rec itself can be swapped for
            // a later read.
            int index = 0;

            while (index < rec.Length)
            {
                if (rec.Length > 0)
                {
                    // With fewer than 4 bytes left, the unread tail is joined to the next read.
                    // For example, 2 leftover bytes plus a 50-byte read give a 52-byte buffer with
                    // index 0. An empty read while still connected reads again; a null read, or an
                    // empty read after disconnect, drops the rest of the buffer.
                    while (rec.Length - index < 4)
                    {
                        var more = _socket.ReceiveMessage();
                        if (more == null || (more.Length == 0 && !_socket.IsConnected))
                            return;
                        rec = rec.Skip(index).Concat(more).ToArray();
                        index = 0;
                    }

                    byte[] bytes = new byte[4];
                    Array.Copy(rec, index, bytes, 0, 4);
                    index += 4;

                    // The prefix is big-endian, so on a little-endian host the bytes are reversed
                    // before ToInt32. For example, 00 00 01 2C reads as 300.
                    if (BitConverter.IsLittleEndian)
                    {
                        Array.Reverse(bytes);
                    }
                    int len = BitConverter.ToInt32(bytes, 0);

                    if (len < 0)
                        return;

                    // Only the part of the frame already in this buffer is taken now. For example,
                    // a 300-byte frame with 100 bytes after its prefix gives available = 100 and
                    // leaves index at the buffer's end.
                    int available = Math.Min(len, rec.Length - index);
                    var partOfMsg = new MemoryStream();
                    partOfMsg.Write(rec, index, available);
                    index += available;

                    int countTotalBytes = available;

                    // Further reads complete the frame, and toCopy limits each one to the bytes
                    // still missing. In the example above, reads of 150 and 120 bytes copy 150 and
                    // then 50, reaching 300.
                    while (countTotalBytes < len)
                    {
                        var chunk = _socket.ReceiveMessage();
                        if (chunk == null || (chunk.Length == 0 && !_socket.IsConnected))
                            return;
                        int toCopy = Math.Min(chunk.Length, len - countTotalBytes);
                        partOfMsg.Write(chunk, 0, toCopy);
                        countTotalBytes += toCopy;
                        // A read that also holds the start of the next frames: they are parsed
                        // from it once this frame is handled.
                        if (toCopy < chunk.Length)
                        {
                            rec = chunk;
                            index = toCopy;
                        }
                    }

                    byte[] bytesPartOfMsg = partOfMsg.ToArray();

                    // A zero-length frame carries no XML and is skipped, and the outer loop goes
                    // on to the next frame.
                    if (len > 0)
                    {

                        // Frames are decoded as ASCII. LoadXml throws on malformed text, and
                        // nothing in this method catches that.
                        string received = Encoding.ASCII.GetString(bytesPartOfMsg);

                        XmlDocument doc = new XmlDocument();
                        doc.LoadXml(received);


                        //Testing if response is in the right format
                        if (XPathUtil.XmlXpathMatch(doc, "NetsResponse/MultiterminalConfigResponse"))
                        {
                            // Only the first child of the response element is examined, and its
                            // element name picks the branch. Any other name matches no case, and
                            // the frame is dropped.
                            XmlNode node = doc.GetElementsByTagName("MultiterminalConfigResponse")[0].ChildNodes[0];

                            switch (node.Name)
                            {
                                case "GetListOfTerminalsFromXmlConfig":
                                    // The cached list is replaced rather than merged, and the
                                    // handler receives the new list on this receive thread.
                                    _termList =
                                        XMLHandler.DeserializeTerminal(
                                            node.OuterXml);
                                    if (OnGetListOfTerminalsFromXmlConfig != null)
                                        OnGetListOfTerminalsFromXmlConfig(_termList);
                                    break;
                                case "TestConnectionTerminal":
                                    // Both the Id and Status attributes must be present. The Id is
                                    // then looked up in the cached list.
                                    var terminalId = node.Attributes["Id"].Value;
                                    var terminalState = node.Attributes["Status"].Value;
                                    var terminal = _termList.FirstOrDefault(x => x.Id == terminalId);
                                    if (terminal != null)
                                    {
                                        // InBankMode sets only the bank-mode flag and leaves
                                        // IsTerminalConnected as it was. Any other status clears
                                        // bank mode and marks the terminal connected only when the
                                        // status is Connected. Flags are stored as the strings
                                        // True or False.
                                        if (terminalState.Equals("InBankMode"))
                                        {
                                            terminal.IsTerminalInBankMode = Boolean.TrueString;
                                        }
                                        else
                                        {
                                            terminal.IsTerminalInBankMode = Boolean.FalseString;
                                            terminal.IsTerminalConnected = terminalState.Equals("Connected")
                                                ? bool.TrueString
                                                : bool.FalseString; 
                                        }
                                    }
                                    // The handler is raised even when no cached terminal matched
                                    // the Id.
                                    if(OnTestConnectionResponse != null)
                                        OnTestConnectionResponse(terminalId, terminalState);
                                    break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the folder path plus terminalID plus "_baxi.ini"; for example, T1 gives a path
        /// ending in T1_baxi.ini. When that file does not exist the result is empty, so the
        /// File.Exists checks in callers fail.
        /// </summary>
        public string GetPathToBaxiIni(string terminalID)
        {
            string pathtoBaxiIni = _pathtoBaxiIniFolder + terminalID + "_baxi.ini";

            return File.Exists(pathtoBaxiIni) ? pathtoBaxiIni : "";
        }

        /// <summary>
        /// Returns false only if SendString throws. True means the request was written, not that
        /// the server accepted it, because no reply to this request is parsed.
        /// </summary>
        public bool AddNewTerminal(string terminalId, string name, string socketListener, string socketPort, string comPort, 
            string baudRate, string posId, string connectionType)
        {
            XmlDocument inData = new XmlDocument();

            inData.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                           "<NetsRequest>\r\n" +
                           "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                           "  <MultiterminalConfigRequest>\r\n" +
                           "    <AddNewTerminal Id=\"\" Name=\"\" PosId=\"\" ConnectionType=\"\" SocketListener=\"\" SocketListenerPort=\"\" ComPort=\"\" BaudRate=\"\" /> \r\n" +
                           "  </MultiterminalConfigRequest>\r\n" +
                           "</NetsRequest>");

            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@ECRID", "MultiterminalConfig");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@TerminalID", "NA");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@Id", terminalId);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@Name", name);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@PosId", posId);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@ConnectionType", connectionType);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@SocketListener", socketListener);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@SocketListenerPort", socketPort);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@ComPort", comPort);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/AddNewTerminal/@BaudRate", baudRate);

            try
            {
                _socket.SendString(inData.InnerXml);
            }
            catch 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same template steps and return rule as AddNewTerminal, using the EditTerminal element.
        /// </summary>
        public bool EditTerminal(string terminalId, string name, string socketListener, string socketPort, string comPort, 
            string baudRate, string posId, string connectionType)
        {
            XmlDocument inData = new XmlDocument();

            inData.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                           "<NetsRequest>\r\n" +
                           "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                           "  <MultiterminalConfigRequest>\r\n" +
                           "    <EditTerminal Id=\"\" Name=\"\" PosId=\"\" ConnectionType=\"\" SocketListener=\"\" SocketListenerPort=\"\" ComPort=\"\" BaudRate=\"\" /> \r\n" +
                           "  </MultiterminalConfigRequest>\r\n" +
                           "</NetsRequest>");

            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@ECRID", "MultiterminalConfig");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@TerminalID", "NA");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@Id", terminalId);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@Name", name);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@PosId", posId);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@ConnectionType",
                connectionType);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@SocketListener",
                socketListener);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@SocketListenerPort",
                socketPort);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@ComPort", comPort);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/EditTerminal/@BaudRate", baudRate);

            try
            {
                _socket.SendString(inData.InnerXml);
            }
            catch 
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Identifies the terminal by the Id, Name, PosId and ConnectionType taken from t. A send
        /// failure is swallowed, so the caller gets no signal either way.
        /// </summary>
        public void RemoveTerminal(Terminal t)
        {
            XmlDocument inData = new XmlDocument();

            inData.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                           "<NetsRequest>\r\n" +
                           "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                           "  <MultiterminalConfigRequest>\r\n" +
                           "    <RemoveTerminal Id=\"\" Name=\"\" PosId=\"\" ConnectionType=\"\" /> \r\n" +
                           "  </MultiterminalConfigRequest>\r\n" +
                           "</NetsRequest>");

            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@ECRID", "MultiterminalConfig");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@TerminalID", "NA");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/RemoveTerminal/@Id", t.Id);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/RemoveTerminal/@Name", t.Name);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/RemoveTerminal/@PosId", t.PosId);
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/RemoveTerminal/@ConnectionType",
                t.ConnectionType);

            try
            {
                _socket.SendString(inData.InnerXml);
            }
            catch 
            {
               
            }
        }

        /// <summary>
        /// The reply arrives later on the receive thread as a TestConnectionTerminal response.
        /// Unlike the add and edit calls, a send exception here reaches the caller.
        /// </summary>
        public void TestConnection(string terminalId)
        {
            XmlDocument inData = new XmlDocument();

            inData.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n" +
                           "<NetsRequest>\r\n" +
                           "  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n" +
                           "  <MultiterminalConfigRequest>\r\n" +
                           "    <TestConnectionTerminal Id=\"\" /> \r\n" +
                           "  </MultiterminalConfigRequest>\r\n" +
                           "</NetsRequest>");

            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@ECRID", "MultiterminalConfig");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MessageHeader/@TerminalID", "NA");
            XmlUtils.SetNodeValue(inData, "NetsRequest/MultiterminalConfigRequest/TestConnectionTerminal/@Id", terminalId); 

            _socket.SendString(inData.InnerXml);
        }

        /// <summary>
        /// Returns an empty dictionary when the terminal has no ini file. Otherwise it holds one
        /// entry for each property found in the file.
        /// </summary>
        public Dictionary<string, string> GetValuesFromBaxiIniBasedOnTerminalId(string terminalId)
        {
            var baxiIniPropertiesStringList = CreatePropertiesList();
            var pathtoBaxiIni = GetPathToBaxiIni(terminalId);

            var result = new Dictionary<string, string>();

            if (File.Exists(pathtoBaxiIni))
            {
                //read all text
                var textContent = File.ReadAllText(pathtoBaxiIni);



                //fetch data 
                foreach (var propertyName in baxiIniPropertiesStringList)
                {
                    //Get the value after the "=" for each property
                    Regex regex = new Regex(propertyName + @"=.*");
                    // Only the first match in the file is used. The '.' stops at a line break, and
                    // a \r left before \n is removed by the Trim below.
                    Match match = regex.Match(textContent);

                    if (match.Success && !string.IsNullOrEmpty(propertyName))
                    {
                        // Split keeps the text between the first and second '='. For example,
                        // ComPort=COM3 yields COM3, and a value containing another '=' ends at
                        // that sign.
                        var matchValues = match.Value.Split('=');
                        result.Add(propertyName, matchValues[1].Trim());

                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Overwrites the whole file with content, and only when the file already exists. A missing
        /// file is never created, and the result is then false.
        /// </summary>
        public bool SaveConfigBaxiIniFile(string terminalId, string content)
        {
            var saved = false;

            var pathtoBaxiIni = GetPathToBaxiIni(terminalId);

            //writing to file if found
            if (File.Exists(pathtoBaxiIni))
            {
                File.WriteAllText(pathtoBaxiIni, content);
                saved = true;
            }
            return saved;

        }

        public bool GetIsTerminalConnected(string terminalId)
        {
            // First throws if no cached terminal has this Id. The stored True or False string is
            // parsed back to bool.
            return Convert.ToBoolean(TerminalList.First(x => x.Id == terminalId).IsTerminalConnected);
        }


        public bool GetIsTerminalInBankMode(string terminalId)
        {
            // Same lookup as GetIsTerminalConnected, but reads the bank-mode flag.
            return Convert.ToBoolean(TerminalList.First(x => x.Id == terminalId).IsTerminalInBankMode);
        }

        /// <summary>
        /// The order here decides the order of the lookups and of the entries added to the result
        /// dictionary.
        /// </summary>
        private List<string> CreatePropertiesList()
        {
            var properties = new List<string>();

            properties.Add(BaxiIniProperty.SocketListener.ToString());
            properties.Add(BaxiIniProperty.SocketListenerPort.ToString());
            properties.Add(BaxiIniProperty.ComPort.ToString());
            properties.Add(BaxiIniProperty.BaudRate.ToString());
            properties.Add(BaxiIniProperty.DelegateCommunication.ToString());

            return properties;
        }
    }
}
