/*
 * Keeps the static registry of configured terminals and their Baxi settings. TerminalsList comes
 * from the XML config through XMLHandler, BaxiTable maps each terminal ID to a MessageConverter,
 * and each terminal has an ini file in the BaxiIniFiles folder beside the assembly. Adding,
 * editing and removing a terminal update the XML first, then the ini file, then the in-memory list
 * and table, undoing the XML change when the file step fails. Auto-connected terminals first get
 * an ini file named by IP, which is renamed once their ID is known.
 * CreateInstancesForMultiterminal must run before the methods that read TerminalsList.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using ValnoLio.PropertyHandlers;
using System.Reflection;
using ValnoLio.Log;
using ValnoLio.Miscellaneous;


namespace MultiterminalXMLHandler
{
    public static class MultiTerminalService
    {
        #region Class Members

        private static string DirDelimiter = Misc.GetDirectoryDelimiter();
        /// <summary>
        /// The trailing delimiter lets file names such as baxiTemplate.ini be appended directly.
        /// </summary>
        private static string _pathtoBaxiIniFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + DirDelimiter + "BaxiIniFiles" + DirDelimiter;

        /// <summary>
        /// Null until CreateInstancesForMultiterminal loads it; most methods here dereference it
        /// without a check.
        /// </summary>
        public static List<Terminal> TerminalsList;
        /// <summary>
        /// Keyed by terminal ID; Dictionary.Add throws on a key already present.
        /// </summary>
        public static Dictionary<string, PrineTix.MessageConverter> BaxiTable;

        #endregion Class Members

        public static bool GetIsTerminalConnected(string terminalId)
        {
            // The indexer throws KeyNotFoundException for an unknown ID.
            return BaxiTable[terminalId].IsTerminalConnected;
        }

        public static bool GetIsTerminalInBankMode(string terminalId)
        {
            Terminal term = TerminalsList.Where(x => x.Id == terminalId).FirstOrDefault();
            // The flag is stored as text; null gives false, and text other than a boolean makes
            // Convert.ToBoolean throw FormatException.
            return (term != null) && Convert.ToBoolean(term.IsTerminalInBankMode);
        }

        /// <summary>
        /// Reloads the list from XML and adds a converter per terminal to BaxiTable, which is kept
        /// rather than cleared, so an ID already in the table, or repeated in the XML, makes Add
        /// throw.
        /// </summary>
        public static void CreateInstancesForMultiterminal()
        {
            TerminalsList = XMLHandler.DeserializeTerminal();
            if (BaxiTable == null)
            {
                BaxiTable = new Dictionary<string, PrineTix.MessageConverter>();
            }
            foreach (Terminal terminal in TerminalsList)
            {
                PrineTix.MessageConverter converter = new PrineTix.MessageConverter();
                BaxiTable.Add(terminal.Id, converter);
            }
        }

        /// <summary>
        /// Throws ArgumentException if the ID is already in the table.
        /// </summary>
        public static void AddNewTerminalToBaxiTable(string termId, PrineTix.MessageConverter msgConv)
        {
            if (BaxiTable == null)
            {
                BaxiTable = new Dictionary<string, PrineTix.MessageConverter>();
            }
            BaxiTable.Add(termId, msgConv);
        }

        /// <summary>
        /// Builds a Close request for one terminal, with ECRID set to "BaxiAgentEcr_" followed by
        /// the ID and TerminalID set to the ID.
        /// </summary>
        private static XmlDocument CreateCloseRequest(string terminalId)
        {
            XmlDocument closeRequest = new XmlDocument();
            closeRequest.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?> \r\n<NetsRequest>\r\n  <MessageHeader ECRID=\"\" TerminalID=\"\" VersionNumber=\"\"/> \r\n  <Close/>\r\n</NetsRequest>");
            ValnoLio.Xml.XmlUtils.SetNodeValue(closeRequest, "/NetsRequest/MessageHeader/@ECRID", "BaxiAgentEcr_" + terminalId);
            ValnoLio.Xml.XmlUtils.SetNodeValue(closeRequest, "/NetsRequest/MessageHeader/@TerminalID", terminalId);
            return closeRequest;
        }

        # region Manage ECR and POS
        /// <summary>
        /// An unknown ID gets a new list entry and a new converter in BaxiTable; a known one is
        /// updated in place and keeps its converter.
        /// </summary>
        public static void UpdateConnectionList(string terminalId, string name, string conType, string posId)
        {
            Terminal terminal = TerminalsList.Where(x => x.Id == terminalId).FirstOrDefault();
            if (terminal == null)
            {
                Terminal updatedTerminal = new Terminal();
                updatedTerminal.Id = terminalId;
                updatedTerminal.Name = name;
                updatedTerminal.ConnectionType = conType;
                updatedTerminal.PosId = posId;

                TerminalsList.Add(updatedTerminal);

                PrineTix.MessageConverter converter = new PrineTix.MessageConverter();
                BaxiTable.Add(terminalId, converter);
            }
            else
            {
                terminal.Name = name;
                terminal.ConnectionType = conType;
                terminal.PosId = posId;
            }
        }

        public static string CreateMultiTerminalConfigListResponse()
        {
            return XMLHandler.SerializeTerminalList(TerminalsList);
        }

        /// <summary>
        /// Does nothing when the list is null or empty or the ID is not in it; the stored text is
        /// "True" or "False", which GetIsTerminalInBankMode reads back.
        /// </summary>
        public static void UpdateIsTerminalInBankMode(string termId, bool isInBankMode)
        {
            if (TerminalsList != null && TerminalsList.Count > 0)
            {
                var terminalRow = TerminalsList.Where(x => x.Id == termId).FirstOrDefault();
                if (terminalRow != null)
                {
                    terminalRow.IsTerminalInBankMode = isInBankMode.ToString();
                }
            }
        }

        /// <summary>
        /// Either store may lack the ID; each is updated only where the ID is present.
        /// </summary>
        public static void UpdateIsTerminalConnected(string termId, bool isConnected)
        {
            if (BaxiTable.ContainsKey(termId))
            {
                BaxiTable[termId].IsTerminalConnected = isConnected;

            }

            var terminalRow = TerminalsList.Where(x => x.Id == termId).FirstOrDefault();
            if (terminalRow != null)
            {
                terminalRow.IsTerminalConnected = isConnected.ToString();
            }
        }
        #endregion

        /// <summary>
        /// A missing attribute makes its Value access throw. If XMLHandler refuses the terminal
        /// nothing else changes. When the template exists it is copied to the terminal's ini file
        /// and filled in, and any failure there removes the terminal from the XML again. Without a
        /// template the terminal is still added, with no ini file.
        /// </summary>
        public static bool AddNewTerminal(XmlDocument xml)
        {
            #region Parse config xml
            XmlNode inputNode = xml.SelectSingleNode("NetsRequest/MultiterminalConfigRequest/AddNewTerminal");
            string terminalId = inputNode.Attributes["Id"].Value;
            string terminalName = inputNode.Attributes["Name"].Value;
            string posId = inputNode.Attributes["PosId"].Value;
            string connType = inputNode.Attributes["ConnectionType"].Value;
            string socketListener = inputNode.Attributes["SocketListener"].Value;
            string socketPort = inputNode.Attributes["SocketListenerPort"].Value;
            string comPort = inputNode.Attributes["ComPort"].Value;
            string baudRate = inputNode.Attributes["BaudRate"].Value;
            #endregion

            Terminal terminal = new Terminal()
            {
                Id = terminalId,
                Name = terminalName,
                PosId = posId,
                ConnectionType = connType
            };

            bool isAdded = XMLHandler.AddNewTerminal(terminal);

            if (isAdded)
            {
                // DelegateCommunication gets its default of "0".
                Dictionary<string, string> param = CreateKeyValueProperties(socketListener, socketPort, comPort, baudRate);
                string baxiTemplateFile = _pathtoBaxiIniFolder + "baxiTemplate.ini";
                if (File.Exists(baxiTemplateFile))
                {
                    try
                    {
                        // GetIniFilePath returns null for an ID that would lead outside the ini
                        // folder; File.Copy then throws, and the catch undoes the add.
                        string terminalIniFile = GetIniFilePath(terminalId + "_baxi.ini");
                        // Overwrite is on, so an old file of the same name is replaced by a fresh
                        // copy of the template.
                        File.Copy(baxiTemplateFile, terminalIniFile, true);
                        PutValuesInBaxiIniFile(terminalIniFile, param);
                    }
                    catch (Exception)
                    {
                        // Without its ini file the terminal is taken out of the XML again.
                        isAdded = false;
                        XmlDocument added;
                        XMLHandler.RemoveTerminalFromXml(terminalId, out added);
                    }
                }

                if (isAdded)
                    UpdateConnectionList(terminalId, terminalName, connType, posId);

            }

            return isAdded;
        }

        /// <summary>
        /// Updates the XML, then rewrites the ini values only when the terminal's file exists; a
        /// failed write is logged and does not stop the list update.
        /// </summary>
        public static void EditTerminal(XmlDocument xml)
        {
            #region Parse config xml
            XmlNode inputNode = xml.SelectSingleNode("NetsRequest/MultiterminalConfigRequest/EditTerminal");
            string terminalId = inputNode.Attributes["Id"].Value;
            string terminalName = inputNode.Attributes["Name"].Value;
            string posId = inputNode.Attributes["PosId"].Value;
            string connType = inputNode.Attributes["ConnectionType"].Value;
            string socketListener = inputNode.Attributes["SocketListener"].Value;
            string socketPort = inputNode.Attributes["SocketListenerPort"].Value;
            string comPort = inputNode.Attributes["ComPort"].Value;
            string baudRate = inputNode.Attributes["BaudRate"].Value;
            #endregion

            Terminal terminal = new Terminal()
            {
                Id = terminalId,
                Name = terminalName,
                PosId = posId,
                ConnectionType = connType
            };

            bool isEdited = XMLHandler.EditTerminal(terminal);

            Dictionary<string, string> param = CreateKeyValueProperties(socketListener, socketPort, comPort, baudRate);
            // A null path from GetIniFilePath makes File.Exists return false, so the ini step is
            // skipped.
            var iniFile = GetIniFilePath(terminalId + "_baxi.ini");
            if (File.Exists(iniFile))
            {
                try
                {
                    PutValuesInBaxiIniFile(iniFile, param);
                }
                catch (Exception ex)
                {
                    Logger.Msg("Could not write " + iniFile + ": " + ex.Message);
                }
            }

            // The list follows the XML, with or without an ini file.
            if (isEdited)
                UpdateConnectionList(terminalId, terminalName, connType, posId);
        }

        /// <summary>
        /// Removes the terminal from the XML, keeping a copy, and then renames its ini file to a
        /// backup. If the backup fails the XML copy is restored and false is returned. Only after
        /// both steps succeed is the terminal taken out of the list and BaxiTable; an ID not in the
        /// list still returns true.
        /// </summary>
        public static bool RemoveTerminal(string terminalId)
        {
            bool result = false;
            XmlDocument backupXml;
            result = XMLHandler.RemoveTerminalFromXml(terminalId, out backupXml);

            if (result)
            {
                result = CreateIniFileBackup(terminalId);
                if (!result)
                {
                    XMLHandler.RestoreXml(backupXml);
                    return false;
                }

                Terminal term = TerminalsList.Where(x => x.Id == terminalId).FirstOrDefault();
                if (term != null)
                {
                    try
                    {
                        //terminal removed from list and in baxi dictionary 
                        TerminalsList.Remove(term);
                        // Dictionary.Remove returns false for a missing key instead of throwing.
                        BaxiTable.Remove(term.Id);

                        return true;
                    }
                    catch (Exception)
                    {
                        Logger.Msg("Could not remove terminal: " + terminalId);
                        return false;
                    }

                }

            }

            return result;
        }

        # region Manage auto connected terminals

        /// <summary>
        /// Deletes or backs up the ini file first, then drops the terminal from the list and table;
        /// the result of the file step is returned either way.
        /// </summary>
        public static bool RemoveAutoConnectedTerminal(AutoConnectedTerminal terminal)
        {
            bool result = DeleteAutoConnectedIniFile(terminal.TerminalId, terminal.IpAddressNoDots);

            Terminal term = TerminalsList.Where(x => x.Id == terminal.TerminalId).FirstOrDefault();
            if (term != null)
            {
                try
                {
                    //terminal removed from list and in baxi dictionary 
                    TerminalsList.Remove(term);
                    BaxiTable.Remove(term.Id);

                    return result;
                }
                catch (Exception)
                {
                    return false;
                }

            }

            return result;
        }

        /// <summary>
        /// Without an ID the IP-named file is deleted, and a missing file still counts as success.
        /// With an ID the file is renamed to backup_&lt;id&gt;_baxi.ini, replacing an older backup;
        /// File.Move throws when the ID file is missing, which returns false.
        /// </summary>
        private static bool DeleteAutoConnectedIniFile(string terminalId, string ipAddress)
        {
            string iniFile = string.Empty;
            if (terminalId == null) //if id is not received yet
            {
                iniFile = GetIniFilePath(ipAddress + "_baxi.ini");
                try
                {
                    if (File.Exists(iniFile))
                    {
                        File.Delete(iniFile);
                    }

                    return true;
                }
                catch (Exception)
                {
                    Logger.Msg("Could not delete " + iniFile + " file.");
                    return false;
                }
            }
            else
            {
                iniFile = GetIniFilePath(terminalId + "_baxi.ini");
                //if id is setup backup file
                string newName = GetIniFilePath("backup_" + terminalId + "_baxi.ini");
                try
                {
                    if (File.Exists(newName))
                    {
                        File.Delete(newName);
                    }
                    // Rename file to back up
                    File.Move(iniFile, newName);

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }
            }
        }

        #endregion Manage auto connected terminals



        # region ini file handling

        /// <summary>
        /// Resolves a file name inside the ini folder and returns null if the result lands
        /// elsewhere, for example "../x.ini", or if the path cannot be resolved. The prefix check
        /// ignores case.
        /// </summary>
        private static string GetIniFilePath(string fileName)
        {
            try
            {
                string baseDir = Path.GetFullPath(_pathtoBaxiIniFolder);
                string fullPath = Path.GetFullPath(Path.Combine(baseDir, fileName));
                return fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) ? fullPath : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Keys are BaxiIniProperty names matching the keys in the ini file; DelegateCommunication
        /// defaults to "0".
        /// </summary>
        private static Dictionary<string, string> CreateKeyValueProperties(string socketListener, string socketPort, string comPort, string baudRate, string delegateCommunication = "0")
        {
            return new Dictionary<string, string>()
                {
                    { BaxiIniProperty.SocketListener.ToString(), socketListener },
                    { BaxiIniProperty.SocketListenerPort.ToString(), socketPort },
                    { BaxiIniProperty.ComPort.ToString(), comPort },
                    { BaxiIniProperty.BaudRate.ToString(), baudRate },
                    { BaxiIniProperty.DelegateCommunication.ToString(), delegateCommunication }
                };
        }

        /// <summary>
        /// Forces SocketListener to "0" and leaves ComPort and BaudRate untouched.
        /// </summary>
        private static Dictionary<string, string> CreateKeyValuePropertiesForDelegateComm(string delegateCommunication, string socketPort)
        {
            return new Dictionary<string, string>()
                {
                    { BaxiIniProperty.SocketListener.ToString(), "0" },
                    { BaxiIniProperty.SocketListenerPort.ToString(),socketPort },
                    { BaxiIniProperty.DelegateCommunication.ToString(), delegateCommunication }
                };
        }

        /// <summary>
        /// For each key, the first "key=rest of line" match is replaced, everywhere that exact text
        /// occurs, with the new value followed by "\r". A key absent from the file is not added,
        /// and a null or empty value leaves its line as it is. A missing file is left alone.
        /// </summary>
        private static void PutValuesInBaxiIniFile(string pathToBaxiFile, Dictionary<string, string> terminalValues)
        {
            if (File.Exists(pathToBaxiFile))
            {
                string result = System.IO.File.ReadAllText(pathToBaxiFile);
                foreach (var item in terminalValues)
                {
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(item.Key + "=.*");
                    System.Text.RegularExpressions.Match m = r.Match(result);

                    if (m.Success && !string.IsNullOrEmpty(item.Value)) //"SocketListenerPort=1100"
                    {
                        result = result.Replace(m.Value, item.Key + "=" + item.Value + "\r");
                    }
                }
                System.IO.File.WriteAllText(pathToBaxiFile, result);
            }
        }
        #endregion ini file handling

        #region Manage ini files
        /// <summary>
        /// Moves the ini file to backup_&lt;id&gt;_baxi.ini, deleting any older backup first; a
        /// false result makes RemoveTerminal restore the XML.
        /// </summary>
        private static bool CreateIniFileBackup(string terminalId)
        {
            var orgFile = GetIniFilePath(terminalId + "_baxi.ini");

            // A terminal without an ini file has nothing to back up.
            if (!File.Exists(orgFile))
            {
                return true;
            }

            string backupFile = GetIniFilePath("backup_" + terminalId + "_baxi.ini");
            try
            {
                if (File.Exists(backupFile))
                {
                    File.Delete(backupFile);
                }
                // Rename file to back up
                File.Move(orgFile, backupFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates an ini file named by IP for a delegate-communication terminal. Returns true even
        /// when no template exists and no file is made, and false only if copying or filling the
        /// file fails.
        /// </summary>
        public static bool AddNewTerminalForDelegateComm(string terminalIp, string delegateCom, string socketPort)
        {
            bool isAdded = true;

            Dictionary<string, string> param = CreateKeyValuePropertiesForDelegateComm(delegateCom, socketPort);

            string baxiTemplateFile = _pathtoBaxiIniFolder + "baxiTemplate.ini";
            if (File.Exists(baxiTemplateFile))
            {
                try
                {
                    string terminalIniFile = GetIniFilePath(terminalIp + "_baxi.ini");
                    File.Copy(baxiTemplateFile, terminalIniFile, true);
                    PutValuesInBaxiIniFile(terminalIniFile, param);
                }
                catch (Exception)
                {
                    isAdded = false;
                }
            }

            return isAdded;
        }

        /// <summary>
        /// Once an auto-connected terminal reports its ID, the IP-named ini file becomes the
        /// ID-named one. If an ID file already exists, the IP file is deleted and the ID file's
        /// delegate settings are updated instead. Failures are only logged.
        /// </summary>
        public static void ChangeIpAddressToTerminalId(string ip, string termId, string delegateCom, string socketPort)
        {
            string fileIp = GetIniFilePath(ip + "_baxi.ini");
            if (File.Exists(fileIp))
            {
                try
                {
                    string fileTermId = GetIniFilePath(termId + "_baxi.ini");
                    if (File.Exists(fileTermId))
                    {
                        File.Delete(fileIp);
                        //if file is change to new terminal id it might get wrong params comm and socketport, update needs to be done
                        Dictionary<string, string> param = CreateKeyValuePropertiesForDelegateComm(delegateCom, socketPort);
                        PutValuesInBaxiIniFile(fileTermId, param);
                    }
                    else
                    {
                        File.Move(fileIp, fileTermId);
                    }

                }
                catch (Exception ex)
                {
                    Logger.Msg(ex.Message);
                }

            }
            
        }
        #endregion Manage ini files
    }
}
