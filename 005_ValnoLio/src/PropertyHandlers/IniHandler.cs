/*
 * Reads key=value lines from a fixed .ini file beside the executing assembly, without section
 * handling. It returns raw strings, quote-stripped strings or ints. Every lookup reopens and scans
 * the whole file. Read failures are reported through Logger.Msg instead of being thrown, so the
 * caller gets "" or -1.
 */
using ValnoLio.Log;
using ValnoLio.Miscellaneous;
using ValnoLio.PropertyHandlers;
using System;
using System.IO;
using System.Reflection;

namespace ValnoLio.PropertyHandlers
{
    public class IniHandler
    {
        public IniHandler()
        {
            // The delimiter follows the same platform rule as Misc.GetDirectoryDelimiter.
            if (Misc.IsRunningLinux())
            {
                _directoryDelimiter = "/";
            }
            else
            {
                _directoryDelimiter = "\\";
            }
        }

        private string _directoryDelimiter { get; set; }

        public int GetIniFileEntryValueInt(string iniFileKey)
        {
            return GetIntPropertyFromIniFile(iniFileKey);
        }

        public string GetIniFileEntryValueStr(string iniFileKey)
        {
            String iniFileEntryValue = "";

            try
            {
                // The path is the assembly's own directory plus the fixed file name, independent
                // of the current working directory.
                using (TextReader reader = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + _directoryDelimiter + "baxiagentserver.ini"))
                {
                    while (reader.Peek() > -1)
                    {
                        string line = reader.ReadLine();

                        // The key must match at the start of the line with no spaces before "=",
                        // so "Port = 80" is not found for "Port". When a key appears more than
                        // once, the last matching line wins.
                        if (line.StartsWith(iniFileKey + "="))
                        {
                            iniFileEntryValue = line.Substring(iniFileKey.Length + 1);
                        }
                    }


                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // A missing file also ends up here, and the result stays "". Calling Logger.Msg
                // creates the Logger instance if none exists yet.
                Logger.Msg("GetIniFileEntry, read of file failed:" + e.ToString());
            }

            return iniFileEntryValue;
        }

        private string GetStringPropertyFromIniFile(String currentPropertyValue, String iniFileKey)
        {
            string entryValue = "";

            // The file is read only when the current value is empty; any other value is returned
            // unchanged.
            if (currentPropertyValue == "")
            {
                String iniFileEntryValueStr = GetIniFileEntryValueStr(iniFileKey);
                if (!iniFileEntryValueStr.Equals(""))
                {
                    // Every leading and trailing double quote is trimmed, so "\"abc\"" gives abc.
                    string withoutLeadingQuotes = iniFileEntryValueStr.TrimStart(new char[] { '"' });
                    entryValue = withoutLeadingQuotes.TrimEnd(new char[] { '"' });
                }
            }
            else
            {
                entryValue = currentPropertyValue;
            }

            return entryValue;
        }

        private int GetIntPropertyFromIniFile(String iniFileKey)
        {
            // A value of -1 stands for both a missing key and an unparsable value, so
            // "Timeout=abc" and no Timeout line give the same result.
            int intPropertyValue = -1;
            String iniFileEntryValueStr = GetIniFileEntryValueStr(iniFileKey);

            if (iniFileEntryValueStr != "")
            {
                try
                {
                    // int.Parse accepts surrounding whitespace but no decimals, so "30 " gives 30
                    // while "3.5" fails and is logged.
                    intPropertyValue = int.Parse(iniFileEntryValueStr);
                }
                catch (Exception e)
                {
                    Logger.Debug("setPropety, Parse int failed:" + e.ToString());
                }
            }

            return intPropertyValue;
        }
    }
}
