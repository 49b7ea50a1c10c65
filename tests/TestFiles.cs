using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValnoLio.Log;

namespace Tests
{
    /// <summary>
    /// The files the code looks up beside its assemblies, written in the tests' own folder, and
    /// the log folder the tests write to.
    /// </summary>
    public static class TestFiles
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(TestFiles).Assembly.Location);
        public static readonly string LogDir = Path.Combine(Path.GetTempPath(), "agenttests_" + Guid.NewGuid().ToString("N"));

        static TestFiles()
        {
            Logger.DirectoryDelimiter = "/";
            Logger.LogDir = LogDir;
        }

        public static void Init()
        {
        }

        /// <summary>
        /// The tests' log once it holds the text, or as it stands after ten seconds: it is written
        /// by a task of its own, a little later.
        /// </summary>
        public static string LogUntil(string text)
        {
            string log = "";
            for (int i = 0; i < 100 && !log.Contains(text); i++)
            {
                Thread.Sleep(100);
                string file = Directory.Exists(LogDir) ? Directory.GetFiles(LogDir, "*.log").FirstOrDefault() : null;
                log = file != null ? File.ReadAllText(file) : "";
            }
            return log;
        }

        public static void WriteIni(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Dir, "baxiagentserver.ini"), lines);
        }
    }
}
