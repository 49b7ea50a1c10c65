/*
 * Keeps one SQLite file of optional transaction data, keyed by RRN, ECR id and terminal id, and
 * gives its version in the file name. CreateDataBase must run first: it sets the shared connection
 * string and then makes or renames the file through DatabaseVersioning. The add, delete and get
 * methods each open their own connection from that string. The add method builds its SQL in
 * InsertIntoTable.
 */
namespace ValnoLio
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using ValnoLio.Log;

    /// <summary>
    /// Class init and create database
    /// </summary>
    public static class DatabaseProvider
    {
        /// <summary>
        /// FailIfMissing makes Open throw when the file is absent, so the file has to be made
        /// before a connection opens.
        /// </summary>
        private const string CONNECTIONSTRING = "Data Source={0}; Version=3; FailIfMissing=True; Foreign Keys=True;";
        /// <summary>
        /// Set only by CreateDataBase, before versioning runs, so it holds the versioned name even
        /// if versioning then fails.
        /// </summary>
        private static string _connectionString;

        /// <summary>
        /// Create new database, and version it
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="version"></param>
        public static void CreateDataBase(string filename, int version)
        {
            try
            {
                // Every dot gets the version in front of it, e.g. "data.db" with version 3 gives
                // "data_3.db".
                string fileNameBase = filename.Replace(".", "_" + version + ".");
                _connectionString = string.Format(CONNECTIONSTRING, fileNameBase);
                DatabaseVersioning(filename, version);
            }
            catch (Exception ex)
            {
                // Any failure here is logged and not passed on, so callers learn of it only when a
                // later open fails.
                Logger.Msg("Could not create Database: " + filename + " - " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private static void DatabaseVersioning(string filename, int currentVer)
        {
            try
            {
                // The database is made, opened and renamed by its bare name, in the current folder,
                // so that is where an earlier version is looked for too.
                DirectoryInfo di = new DirectoryInfo(Directory.GetCurrentDirectory());
                // A pattern such as "data*.db" finds earlier versioned files, e.g. "data_2.db".
                FileInfo[] fileInfoArr = di.GetFiles(filename.Replace(".", "*."));
                int dbVersion = 0;
                string dbFileName = string.Empty;
                if (fileInfoArr != null && fileInfoArr.Any())
                {
                    dbFileName = fileInfoArr.First().Name;
                    int start = dbFileName.IndexOf("_") + 1;
                    int length = dbFileName.LastIndexOf(".") - start;
                    // The version sits between the first underscore and the last dot. For
                    // "data_2.db", start is 5 and length is 6 - 5 = 1, which gives 2.
                    dbVersion = int.Parse(dbFileName.Substring(start, length));
                }

                //Database is empty and does not have any version.
                if (dbVersion < 1)
                {
                    using (SQLiteConnection connection = new SQLiteConnection(_connectionString))
                    {
                        // CreateFile runs before Open because of FailIfMissing in the connection
                        // string.
                        SQLiteConnection.CreateFile(filename.Replace(".", "_" + currentVer + "."));
                        connection.Open();
                        // RRN alone is the primary key, so a second row with the same RRN is
                        // refused even for another ECR or terminal.
                        string createTable = "CREATE TABLE OptionalData (RRN VARCHAR(20) PRIMARY KEY, EcrId VARCHAR(20), TerminalId VARCHAR(20), OptionalData VARCHAR(1024), TimeStamp Datetime)";
                        using (SQLiteCommand command = new SQLiteCommand(createTable, connection))
                            command.ExecuteNonQuery();
                        connection.Close();
                    }
                }

                if (!string.IsNullOrEmpty(dbFileName))
                {
                    // An earlier file is renamed to the current version's name. Its tables are
                    // kept as they are.
                    File.Move(dbFileName, filename.Replace(".", "_" + currentVer + "."));
                }
            }
            catch (Exception ex)
            {
                // Errors go up to CreateDataBase, which logs them.
                throw ex;
            }
        }

        /// <summary>
        /// Add new Optional data based on RRN
        /// </summary>
        /// <param name="RRN"></param>
        /// <param name="transactionData"></param>
        public static void AddNewOptionalData(string RRN, string ecrId, string terminalId, string transactionData)
        {
            string fields = "RRN, EcrId, TerminalId, OptionalData, TimeStamp";
            string values = "@rrn, @ecrId, @terminalId, @optionalData, @timeStamp";
            // RRN is the primary key, so a duplicate RRN makes the insert throw to the caller.
            // Nothing here catches it.
            InsertIntoTable("OptionalData", fields, values,
                new SQLiteParameter("@rrn", RRN),
                new SQLiteParameter("@ecrId", ecrId),
                new SQLiteParameter("@terminalId", terminalId),
                new SQLiteParameter("@optionalData", transactionData),
                new SQLiteParameter("@timeStamp", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
        }

        /// <summary>
        /// Delete OptionalData based on RRN
        /// </summary>
        /// <param name="RRN"></param>
        public static void DeleteOptionalData(string RRN, string ecrId, string terminalId)
        {
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(_connectionString))
                {
                    connection.Open();
                    // A row is removed only when all three values match. SQLite matches column
                    // names without regard to case, so ECRID finds EcrId.
                    string deleteCommand = "DELETE FROM OptionalData WHERE RRN = @rrn AND ECRID = @ecrId AND TerminalID = @terminalId";
                    using (SQLiteCommand cmd = new SQLiteCommand(deleteCommand, connection))
                    {
                        cmd.Parameters.AddWithValue("@rrn", RRN);
                        cmd.Parameters.AddWithValue("@ecrId", ecrId);
                        cmd.Parameters.AddWithValue("@terminalId", terminalId);
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller learns of a delete that failed, as of an add that failed.
                Logger.Msg("Could not delete optional data of RRN " + RRN + ": " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Get optional data based on RRN
        /// </summary>
        /// <param name="origRRN"></param>
        /// <returns></returns>
        public static string GetOptionalData(string origRRN, string ecrId, string terminalId)
        {
            // Stays empty when no row matches, and also when the stored value is NULL, since
            // DBNull gives an empty string.
            string optData = string.Empty;
            using (SQLiteConnection connection = new SQLiteConnection(_connectionString))
            {
                connection.Open();
                string selectCommand = "SELECT OptionalData FROM OptionalData WHERE RRN = @rrn AND ECRID = @ecrId AND TerminalID = @terminalId";
                using (SQLiteCommand cmd = new SQLiteCommand(selectCommand, connection))
                {
                    cmd.Parameters.AddWithValue("@rrn", origRRN);
                    cmd.Parameters.AddWithValue("@ecrId", ecrId);
                    cmd.Parameters.AddWithValue("@terminalId", terminalId);
                    using (SQLiteDataReader reader = cmd.ExecuteReader())
                    {
                        // RRN is the primary key, so at most one row can come back. The loop keeps
                        // the last value read.
                        while (reader.Read())
                        {
                            optData = reader["OptionalData"].ToString();
                        }
                    }
                }
            }

            return optData;
        }

        /// <summary>
        /// Errors are not caught here, so they reach the caller of the public method.
        /// </summary>
        private static void InsertIntoTable(string tableName, string fields, string values, params SQLiteParameter[] parameters)
        {
            using (var connection = new SQLiteConnection(_connectionString))
            {
                connection.Open();
                // Only the values are bound as parameters. The table name and field list go into
                // the SQL text as given.
                string insertCommand = string.Format("INSERT INTO {0} ({1}) values ({2})", tableName, fields, values);
                using (SQLiteCommand command = new SQLiteCommand(insertCommand, connection))
                {
                    command.Parameters.AddRange(parameters);
                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }
    }
}
