using System;
using System.IO;
using System.Linq;
using System.Threading;
using ValnoLio;
using ValnoLio.Log;
using ValnoLio.PropertyHandlers;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The agent's log, its ini file and its optional-data database.
    /// </summary>
    public class AgentFilesTests
    {
        [Fact]
        public void LogMasksCardData()
        {
            TestFiles.Init();
            Logger.Msg("<Dfs13LocalMode><PAN>4925000000000004</PAN></Dfs13LocalMode>");

            string text = "";
            // The log is written by a task of its own, a little later.
            for (int i = 0; i < 100 && !text.Contains("<PAN>DATAREMOVED"); i++)
            {
                Thread.Sleep(100);
                string file = Directory.Exists(Logger.LogDir) ? Directory.GetFiles(Logger.LogDir, "*.log").FirstOrDefault() : null;
                text = file != null ? File.ReadAllText(file) : "";
            }
            Assert.Contains("<PAN>DATAREMOVED</PAN>", text);
            Assert.DoesNotContain("4925000000000004", text);
        }

        [Fact]
        public void IniHandlerReadsValuesBesideTheAssembly()
        {
            TestFiles.WriteIni("AgentServerPort=6123", "LogPath=/tmp/x");
            IniHandler ini = new IniHandler();

            Assert.Equal(6123, ini.GetIniFileEntryValueInt("AgentServerPort"));
            Assert.Equal("/tmp/x", ini.GetIniFileEntryValueStr("LogPath"));
            Assert.Equal("", ini.GetIniFileEntryValueStr("RenneVoPort"));
            Assert.Equal(-1, ini.GetIniFileEntryValueInt("RenneVoPort"));
        }

        [Fact]
        public void DatabaseStoresReadsAndDeletesOptionalDataByRrn()
        {
            Directory.SetCurrentDirectory(TestFiles.Dir);
            foreach (string old in Directory.GetFiles(TestFiles.Dir, "optdata*.db"))
                File.Delete(old);
            DatabaseProvider.CreateDataBase("optdata.db", 1);

            DatabaseProvider.AddNewOptionalData("000123", "ECR1", "71558801", "{\"a\":1}");
            Assert.Equal("{\"a\":1}", DatabaseProvider.GetOptionalData("000123", "ECR1", "71558801"));
            Assert.ThrowsAny<Exception>(() => DatabaseProvider.AddNewOptionalData("000123", "ECR2", "1", "x"));

            DatabaseProvider.DeleteOptionalData("000123", "ECR1", "71558801");
            Assert.Equal("", DatabaseProvider.GetOptionalData("000123", "ECR1", "71558801"));
        }
    }
}
