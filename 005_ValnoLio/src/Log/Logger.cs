/*
 * Static methods put log records on a queue owned by a lazily created singleton, and one
 * background task started in its constructor writes them. For each record, the writer picks the
 * dated file name, writes a version header when the file is new, masks sensitive tags through
 * LogFilterUtil, indents continuation lines through Misc.Indent, and appends one entry. The static
 * settings are read when a record is written, not when it is queued, so a change also affects
 * messages already waiting. Dispose returns only after every queued message has been handled.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.IO;
using ValnoLio.Miscellaneous;

namespace ValnoLio.Log
{
    public class Logger
    {
        /// <summary>
        /// If this is left null, string concatenation treats it as empty, and the file name is
        /// joined straight onto LogDir.
        /// </summary>
        public static string DirectoryDelimiter { get; set; }
        
        public static String AGENTNAME = "agent";
        public static String CLIENTNAME = "client";
        public static String CynoliaAgentVersion { get; set; }
        public static String CynoliaClientVersion { get; set; }
        
        //Loglevel and log directory
        private static LogLevel loglevel = LogLevel.DEBUG;
        /// <summary>
        /// The enum order is DEBUG &lt; MESSAGE &lt; WARN, and a call is queued when Loglevel is at
        /// or below its own level. For example, with MESSAGE, Msg and Warn are queued and Debug is
        /// dropped.
        /// </summary>
        public static LogLevel Loglevel
        {
            get { return loglevel; }
            set { loglevel = value; }
        }
        /// <summary>
        /// The writer decides which version header to write by checking whether this name contains
        /// "agent" or "client".
        /// </summary>
        private static String logName = AGENTNAME;

        public static String LogName
        {
            get { return logName; }
            set { logName = value; }
        }

        private static String logDir = "C:\\cynolia\\logfiles";
        public static String LogDir
        {
            get { return logDir; }
            set { logDir = value; }
        }

        /// <summary>
        /// E.g. LogDir "C:\cynolia\logfiles", delimiter "\" and name "agent" give
        /// "C:\cynolia\logfiles\agent_yyyy_MM_dd.log". DirectoryDelimiter has no default here and
        /// must be set before logging.
        /// </summary>
        private static string GetLogName()
        {
            return LogDir + DirectoryDelimiter + logName + "_" + Misc.DateYYYY_MM_DD() + ".log";
        }

        /// <summary>
        /// Deletes the *.log files directly in logDir whose last write is older than the given
        /// number of days. For example, with 30, files last written more than 30 days before now
        /// are removed. Zero or less deletes nothing. The method returns false only when an
        /// exception is thrown, and that stops any remaining deletions.
        /// </summary>
        public static bool deleteObsoleteLogs(int LogAutoDeleteDays)
        {
            bool success = true;
            
            DirectoryInfo dir = new DirectoryInfo(logDir);
            
            try
            {
                if (LogAutoDeleteDays > 0 && dir.Exists)
                {
                    FileInfo[] files = dir.GetFiles("*.log");
                    
                    DateTime deleteBefore = DateTime.Now.AddDays(-LogAutoDeleteDays);
                    foreach (FileInfo file in files)
                    {
                        if (file.LastWriteTime < deleteBefore)
                        {
                            file.Delete();
                            Console.WriteLine(file.ToString() + " were deleted"); ;
                        }
                    }
                }
                else
                {
                    Console.WriteLine("Log-Files were not deleted, directory " + logDir + " doesn't exist!");
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("deleteObsoleteLogs failed:" + ex.ToString());

                success = false;
            }

            return success;
        }

        /// <summary>
        /// Holds one queued record; Level, Method and Message are captured on the calling thread
        /// when it is queued.
        /// </summary>
        private class LogMessage
        {
            public LogLevel Level { get; set; }
            public DateTime Date { get; set; }
            public string Method { get; set; }
            public string Message { get; set; }
        }

        public enum LogLevel { DEBUG, MESSAGE, WARN };

        //Singleton
        private static Logger _Instance;

        /// <summary>
        /// A BlockingCollection created without arguments is unbounded and first-in first-out, so
        /// Add does not wait for the writer.
        /// </summary>
        private readonly System.Collections.Concurrent.BlockingCollection<LogMessage> messageQueue = new System.Collections.Concurrent.BlockingCollection<LogMessage>();
        /// <summary>
        /// The single consumer task starts as soon as a Logger is constructed, and consumes that
        /// Logger's own queue: it may start before Instance is assigned.
        /// </summary>
        private readonly Task _writeTask;

        private Logger() { _writeTask = Task.Factory.StartNew(WriteToLog); }

        /// <summary>
        /// On first access this creates the Logger and, unless IsRunningLinux is true, logs the
        /// system report. That Msg call reaches Instance again, but _Instance is already set, so no
        /// second Logger is made.
        /// </summary>
        public static Logger Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new Logger();
                    if (Misc.IsRunningLinux() == false)
                    {
                        Msg(SystemInfo.GetSystemInformation());
                    }
                }
                return _Instance;
            }
        }

        //Logging methods.
        public static void Warn(string message)
        {
            if (loglevel <= LogLevel.WARN)
            {
                // Frame 2 passed to GetClassAndMethodName is the method that called Warn, so the
                // record is named after the caller, not after Warn.
                Instance.messageQueue.Add(new LogMessage { Level = LogLevel.WARN, Date = DateTime.Now, Method = Misc.GetClassAndMethodName(2), Message = message });

            }
        }

        public static void Debug(string message)
        {
            if (loglevel <= LogLevel.DEBUG)
            {
                Instance.messageQueue.Add(new LogMessage { Level = LogLevel.DEBUG, Date = DateTime.Now, Method = Misc.GetClassAndMethodName(2), Message = message });

            }
        }

        public static void Msg(string message)
        {
            if (loglevel <= LogLevel.MESSAGE)
            {
                Instance.messageQueue.Add(new LogMessage { Level = LogLevel.MESSAGE, Date = DateTime.Now, Method = Misc.GetClassAndMethodName(2), Message = message });

            }
        }

        // Consumes log gatherings
        private void WriteToLog()
        {
            // This blocks while the queue is empty and ends only after CompleteAdding has been
            // called and the remaining items are consumed.
            foreach (LogMessage msg in messageQueue.GetConsumingEnumerable())
            {
                // The name is recomputed for every message, so the first message after the date
                // changes finds no file, starts a new one and gets the header.
                String logfileName = GetLogName();
                String text = msg.Message;
                // The timestamp written is the time the writer handles the message, not msg.Date.
                String currentDayTime = Misc.DateYYYY_MM_DD_Time();

                //if new logfile then log version info firsts
                if (!File.Exists(logfileName))
                {
                    String line = "";
                    // A new file starts with a version line unless its first message comes from
                    // ValnoLio.OnStart or CynoliaCtrl..ctor. The double dot comes from joining the
                    // class name with ".ctor".
                    if (LogName.Contains(AGENTNAME) && msg.Method != "ValnoLio.OnStart")
                    {
                        line = currentDayTime + "  :  CYNOLIA.Agent - Version " + CynoliaAgentVersion + " <C> Examplecorp";
                    }
                    else if (LogName.Contains(CLIENTNAME) && msg.Method != "CynoliaCtrl..ctor")
                    {
                        line = currentDayTime + "  :  CYNOLIA.Client - Version " + CynoliaClientVersion + " <C> Examplecorp";
                    }
                    if (!string.IsNullOrEmpty(line))
                    {
                        try
                        {
                            Misc.createDir(Path.GetDirectoryName(logfileName));
                            File.AppendAllText(logfileName, line + "\r\n");
                        }
                        catch (Exception e)
                        {
                            Console.WriteLine("Failed to write to file. " + logfileName + "\n" + line + "\n" + e.Message);
                        }
                    }
                }
                
                // Each listed tag's content is replaced with DATAREMOVED. If masking throws, text
                // becomes the failure sentence, and the original message is not written.
                text = LogFilterUtil.maskWholeTag(text,    "TrackData" );
                text = LogFilterUtil.maskWholeTag(text,    "PAN" );
                text = LogFilterUtil.maskWholeTag(text,    "PANCardholder" );
                text = LogFilterUtil.maskWholeTag(text,    "PANMerchant" );
                text = LogFilterUtil.maskWholeTag(text,    "TruncatedPan" );
                text = LogFilterUtil.maskWholeTag(text,    "EncryptedPAN" );
                text = LogFilterUtil.maskWholeTag(text,    "LocalModeResultData" );
                text = LogFilterUtil.maskWholeTag(text,    "StoreBoxAuthToken" );
                
                // Misc.Indent adds 21 spaces after every newline in the message, so multi-line
                // text stays under the entry's prefix.
                text = currentDayTime  + "  :  " + msg.Method + ": " + Misc.Indent(text) ;

                try
                {
                    // A message that finds no log directory is lost, but the writer goes on with the
                    // next one.
                    if (!Misc.createDir(Path.GetDirectoryName(logfileName)))
                    {
                        System.Console.WriteLine("Failed to create log directory.");
                        continue;
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("Failed to extract log directory.\n" + ex.Message);
                    continue;
                }

                try
                {
                    // AppendAllText opens, appends and closes the file for each message; a write
                    // failure goes to the console and the loop continues.
                    File.AppendAllText(logfileName, text + "\r\n");
                }
                catch (Exception e)
                {
                    Console.WriteLine("Failed to write to file. " + logfileName + "\n" + text + "\n" + e.Message);
                }
            }
        }

        //cleans up queue to log
        public void Dispose()
        {
            // The order matters. "Disposing" is queued before CompleteAdding so that it is still
            // written. Wait follows CompleteAdding because the writer's loop cannot end before
            // then. The collection is disposed only after the writer stops using it. Any logging
            // after CompleteAdding makes BlockingCollection.Add throw.
            Msg("Disposing");
            messageQueue.CompleteAdding();
            _writeTask.Wait();
            messageQueue.Dispose();
        }
    }
}
