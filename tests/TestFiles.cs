using System.IO;

namespace Tests
{
    /// <summary>
    /// The files the code looks up beside its assemblies, written in the tests' own folder.
    /// </summary>
    public static class TestFiles
    {
        public static readonly string Dir = Path.GetDirectoryName(typeof(TestFiles).Assembly.Location);

        public static void WriteIni(params string[] lines)
        {
            File.WriteAllLines(Path.Combine(Dir, "baxiagentserver.ini"), lines);
        }
    }
}
