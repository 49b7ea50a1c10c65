/*
 * Keeps a list of terminals in an XML file next to the executing assembly, and converts terminal
 * lists to and from XML strings. Terminal is the record, and XMLHandler's static methods share one
 * file path and three serializers that are built once. Whole-file writes go through the serializer
 * under the root MultiBaxi. Adding, editing and removing instead load the file as an XmlDocument,
 * change its Terminal elements and save it back. RemoveTerminalFromXml hands back a copy of the
 * document as it was before removal, which RestoreXml can write back. The reads and string
 * conversions catch and log exceptions, while the file-changing methods let them propagate.
 */
using ValnoLio.Log;
using ValnoLio.Miscellaneous;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;


namespace MultiterminalXMLHandler
{
    /// <summary>
    /// One terminal entry, written as a Terminal element whose every property is an attribute, with
    /// the two flags kept as text.
    /// </summary>
    public class Terminal
    {
        [XmlAttribute]
        public string Id { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string PosId { get; set; }

        [XmlAttribute("Connection")]
        public string ConnectionType { get; set; }

        [XmlAttribute("InBankMode")]
        public string IsTerminalInBankMode { get; set; }

        [XmlAttribute("IsConnected")]
        public string IsTerminalConnected { get; set; }

        /// <summary>
        /// Because of these non-null defaults, a Terminal built without values still writes all six
        /// attributes, as empty text or "False".
        /// </summary>
        public Terminal()
        {
            Id = string.Empty;
            Name = string.Empty;
            PosId = string.Empty;
            ConnectionType = string.Empty;
            // Flags are strings, so they serialize as "False" attributes rather than being
            // omitted; "False" and "True" are the texts the window's filters compare with.
            IsTerminalInBankMode = bool.FalseString;
            IsTerminalConnected = bool.FalseString;
        }
    }

    public enum BaxiIniProperty
    {
        SocketListener,
        SocketListenerPort,
        ComPort,
        BaudRate,
        DelegateCommunication
    }

    public static class XMLHandler
    {
        private static string DirDelimiter = Misc.GetDirectoryDelimiter();
        /// <summary>
        /// The config file always sits in the folder of the executing assembly, joined with the
        /// delimiter that Misc supplies.
        /// </summary>
        private static string _pathtoXmlFile = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + DirDelimiter + "MultiterminalConfig.xml";

        /// <summary>
        /// A serializer with a root of its own generates an assembly that is never unloaded, so
        /// each is built once.
        /// </summary>
        private static readonly XmlSerializer FileSerializer = new XmlSerializer(
            typeof(Terminal[]), new XmlRootAttribute() { ElementName = "MultiBaxi" });
        /// <summary>
        /// Reads strings under the root GetListOfTerminalsFromXmlConfig; ListWriter writes a List
        /// with the same root and the same Terminal item elements, so text from
        /// SerializeTerminalList reads back here with all six attributes, flags included.
        /// </summary>
        private static readonly XmlSerializer ListSerializer = new XmlSerializer(
            typeof(Terminal[]), new XmlRootAttribute() { ElementName = "GetListOfTerminalsFromXmlConfig" });
        private static readonly XmlSerializer ListWriter = new XmlSerializer(
            typeof(List<Terminal>), new XmlRootAttribute() { ElementName = "GetListOfTerminalsFromXmlConfig" });

        /// <summary>
        /// Overwrites any existing file with exactly the given list; an empty list gives a
        /// MultiBaxi root with no Terminal children.
        /// </summary>
        public static void CreateTerminalsConfigFile(List<Terminal> terminals)
        {
            using (TextWriter writer = new StreamWriter(_pathtoXmlFile))
            {
                // Only Id, Name, PosId and Connection are copied, so the bank-mode and connection
                // flags always return to their "False" defaults in the file.
                FileSerializer.Serialize(
                    writer,
                    terminals.Select(t =>
                    new Terminal()
                    {
                        Id = t.Id,
                        Name = t.Name,
                        PosId = t.PosId,
                        ConnectionType = t.ConnectionType
                    }).ToArray()
                );
            }
        }

        public static List<Terminal> DeserializeTerminal()
        {
            List<Terminal> list = new List<Terminal>();

            try
            {
                // A missing file is not an error here; the caller just gets an empty list.
                if (File.Exists(_pathtoXmlFile))
                {
                    using (StreamReader reader = new StreamReader(_pathtoXmlFile))
                    {
                        list = ((Terminal[])FileSerializer.Deserialize(reader)).ToList();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is logged, and the caller gets the empty list, so an unreadable
                // file looks the same as an empty one.
                Logger.Msg(ex.Message);
            }

            return list;
        }

        public static List<Terminal> DeserializeTerminal(string xml)
        {
            List<Terminal> list = new List<Terminal>();

            try
            {
                using (XmlReader reader = XmlReader.Create(new StringReader(xml)))
                {
                    list = ((Terminal[])ListSerializer.Deserialize(reader)).ToList();
                }
            }
            catch (Exception ex)
            {
                Logger.Msg(ex.Message);
            }

            return list;
        }

        /// <summary>
        /// When serializing fails, the message is logged and whatever text the builder holds is
        /// returned.
        /// </summary>
        public static string SerializeTerminalList(List<Terminal> list)
        {
            StringBuilder sb = new StringBuilder();

            try
            {
                using (XmlWriter writer = XmlWriter.Create(sb))
                {
                    ListWriter.Serialize(writer, list);
                }
            }
            catch (Exception ex)
            {
                Logger.Msg(ex.Message);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Returns true when the terminal was written, either appended to the existing file or as
        /// the only entry of a new one. For example, with a file holding Id "1", adding Id "1"
        /// returns false and adding Id "2" saves and returns true.
        /// </summary>
        public static bool AddNewTerminal(Terminal t)
        {
            bool isAdded = false;
            XmlDocument doc = new XmlDocument();

            if (File.Exists(_pathtoXmlFile))
            {
                doc.Load(_pathtoXmlFile);
                XmlElement root = doc.DocumentElement;
                
                // Duplicate check compares the Id attribute of each Terminal, so a PosId with the
                // same value is no match. Returns false without saving when one is found.
                if (!doc.SelectNodes("/MultiBaxi/Terminal").Cast<XmlNode>().Any(n => n.Attributes["Id"] != null && n.Attributes["Id"].Value == t.Id))
                {
                    XmlElement newEntry = doc.CreateElement("Terminal");
                    newEntry.SetAttribute("Id", t.Id);
                    newEntry.SetAttribute("Name", t.Name);
                    newEntry.SetAttribute("PosId", t.PosId);
                    newEntry.SetAttribute("Connection", t.ConnectionType);

                    root.AppendChild(newEntry);
                    doc.DocumentElement.AppendChild(newEntry);
                    doc.Save(_pathtoXmlFile);

                    isAdded = true;
                }
                else
                {
                    isAdded = false;
                }

            }
            else
            {
                // With no file yet, there is nothing to check for duplicates; the file is created
                // holding this one terminal under the MultiBaxi root.
                CreateTerminalsConfigFile(new List<Terminal>() { t });
                isAdded = true;
            }

            return isAdded;
        }

        /// <summary>
        /// Returns false when the file is missing or no Terminal element matched; the flag
        /// attributes are never touched.
        /// </summary>
        public static bool EditTerminal(Terminal t)
        {
            bool isEdited = false;
            XmlDocument doc = new XmlDocument();
            if (File.Exists(_pathtoXmlFile))
            {
                doc.Load(_pathtoXmlFile);

                XmlNodeList terminalNodes = doc.SelectNodes("/MultiBaxi/Terminal");

                foreach (XmlNode node in terminalNodes)
                {
                    // A node matches only if its first attribute is named Id. Its second, third
                    // and fourth attributes are then overwritten in turn, which is where both
                    // writers here place Name, PosId and Connection. Every node with a matching Id
                    // is updated, not just the first.
                    if (node.Attributes[0].Name == "Id" && node.Attributes[0].Value == t.Id)
                    {
                        node.Attributes[1].Value = t.Name;
                        node.Attributes[2].Value = t.PosId;
                        node.Attributes[3].Value = t.ConnectionType;
                        isEdited = true;
                    }
                }

                // Saved even when no terminal had the given Id, and then reported as not edited.
                doc.Save(_pathtoXmlFile);
            }
            return isEdited;
        }

        /// <summary>
        /// Returns true whenever the file exists, whether or not any terminal had the Id; returns
        /// false with a null backup when there is no file.
        /// </summary>
        public static bool RemoveTerminalFromXml(string terminalId, out XmlDocument backupXml)
        {
            bool isRemoved = false;
            XmlDocument doc = new XmlDocument();
            if (File.Exists(_pathtoXmlFile))
            {
                doc.Load(_pathtoXmlFile);
                // The clone is taken before any node is removed, so it keeps the removed terminal
                // for RestoreXml.
                backupXml = (XmlDocument)doc.Clone();
                XmlNodeList terminalNodes = doc.SelectNodes("/MultiBaxi/Terminal");

                foreach (XmlNode node in terminalNodes)
                {
                    if (node.Attributes[0].Name == "Id" && node.Attributes[0].Value == terminalId)
                    {
                        // Each matching element is removed from its parent, and doc.Save persists
                        // the result.
                        node.ParentNode.RemoveChild(node);
                    }
                }

                doc.Save(_pathtoXmlFile);
                return true;
            }

            backupXml = null;
            return isRemoved;
        }

        /// <summary>
        /// Writes the given document to the config path, creating the file if it is missing; it is
        /// meant for the backup from RemoveTerminalFromXml.
        /// </summary>
        public static void RestoreXml(XmlDocument backupXml)
        {
            if (File.Exists(_pathtoXmlFile))
            {
                XmlDocument doc = new XmlDocument();

                doc.Load(_pathtoXmlFile);
                doc = backupXml;
                doc.Save(_pathtoXmlFile);
            }
            else
            {
                backupXml.Save(_pathtoXmlFile);
            }          
        }
    }
}
