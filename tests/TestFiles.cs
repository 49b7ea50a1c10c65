using System;
using System.IO;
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

        public static void WriteIni(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Dir, "baxiagentserver.ini"), lines);
        }
    }
}
