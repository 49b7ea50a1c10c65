/*
 * Tests the agent's logger, its ini reader and its optional-data database by calling them directly
 * and checking what they write or return. The assembly attribute turns off parallel test runs,
 * which these tests need because they change process-wide state: the static Logger.LogDir and the
 * current directory. The two database tests use that current directory to decide where a relative
 * database file name lands.
 */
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

            // Both checks run on the text LogUntil returns for the masked marker, so the masked
            // element must be in it and the raw card number must not appear anywhere in it.
            string text = TestFiles.LogUntil("<PAN>DATAREMOVED");
            Assert.Contains("<PAN>DATAREMOVED</PAN>", text);
            Assert.DoesNotContain("4925000000000004", text);
        }

        [Fact]
        public void LogGoesOnAfterAFolderItCannotMake()
        {
            TestFiles.Init();
            // The Guid makes the blocker path new on every run, so it cannot meet a file or folder
            // left from an earlier one.
            string blocker = Path.Combine(Path.GetTempPath(), "logblocker_" + Guid.NewGuid().ToString("N"));
            File.WriteAllText(blocker, "");
            try
            {
                // A file stands where the log folder would go.
                Logger.LogDir = Path.Combine(blocker, "logfiles");
                Logger.Msg("lost while the folder cannot be made");
                // The pause keeps LogDir on the blocked path for a second after the message is
                // logged.
                Thread.Sleep(1000);
            }
            finally
            {
                // Restoring LogDir in finally means later tests log to the normal folder even if a
                // call above throws.
                Logger.LogDir = TestFiles.LogDir;
            }
            Logger.Msg("written once the folder is back");
            // Only the message logged after the folder is restored is checked; the one logged
            // while blocked may be lost.
            Assert.Contains("written once the folder is back", TestFiles.LogUntil("written once the folder is back"));
        }

        [Fact]
        public void IniHandlerReadsValuesBesideTheAssembly()
        {
            TestFiles.WriteIni("AgentServerPort=6123", "LogPath=/tmp/x");
            IniHandler ini = new IniHandler();

            Assert.Equal(6123, ini.GetIniFileEntryValueInt("AgentServerPort"));
            Assert.Equal("/tmp/x", ini.GetIniFileEntryValueStr("LogPath"));
            // RenneVoPort is not in the written ini, so a missing key is expected to give "" as a
            // string and -1 as an int.
            Assert.Equal("", ini.GetIniFileEntryValueStr("RenneVoPort"));
            Assert.Equal(-1, ini.GetIniFileEntryValueInt("RenneVoPort"));
        }

        [Fact]
        public void DatabaseStoresReadsAndDeletesOptionalDataByRrn()
        {
            // The relative "optdata.db" below resolves against this directory. Old files are
            // deleted so that no row from an earlier run makes the first add a duplicate.
            Directory.SetCurrentDirectory(TestFiles.Dir);
            foreach (string old in Directory.GetFiles(TestFiles.Dir, "optdata*.db"))
                File.Delete(old);
            DatabaseProvider.CreateDataBase("optdata.db", 1);

            DatabaseProvider.AddNewOptionalData("000123", "ECR1", "71558801", "{\"a\":1}");
            Assert.Equal("{\"a\":1}", DatabaseProvider.GetOptionalData("000123", "ECR1", "71558801"));
            // RRN "000123" with a different ECR and terminal id must still throw, so the RRN alone
            // is expected to be unique.
            Assert.ThrowsAny<Exception>(() => DatabaseProvider.AddNewOptionalData("000123", "ECR2", "1", "x"));

            DatabaseProvider.DeleteOptionalData("000123", "ECR1", "71558801");
            // A deleted row reads back as "", not null.
            Assert.Equal("", DatabaseProvider.GetOptionalData("000123", "ECR1", "71558801"));
        }

        [Fact]
        public void DatabaseOutsideTheAssemblyFolderKeepsItsDataOverARestart()
        {
            string dir = Path.Combine(Path.GetTempPath(), "optdata_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string before = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(dir);
            try
            {
                DatabaseProvider.CreateDataBase("kept.db", 1);
                DatabaseProvider.AddNewOptionalData("000456", "ECR1", "71558801", "{\"b\":2}");

                // Creating the same file name again must keep its existing rows, which the read
                // below checks.
                DatabaseProvider.CreateDataBase("kept.db", 1);
                Assert.Equal("{\"b\":2}", DatabaseProvider.GetOptionalData("000456", "ECR1", "71558801"));
            }
            finally
            {
                // Restored in finally so later tests do not resolve relative paths inside the temp
                // folder.
                Directory.SetCurrentDirectory(before);
            }
        }
    }
}
