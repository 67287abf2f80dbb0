/*
 * Owns the SQL Server stub for every test class in the "SqlServer" collection. The constructor
 * starts the stub, reads the port it chose and saves the master and store settings pointing at
 * that port. Only then does it create the store database. Tests afterwards use Store, Master and
 * RunScript. Dispose clears pooled connections before stopping the stub and removing the temp
 * folder.
 */
using System;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using Xunit;

namespace lorreviacom.Tests.DB
{
    /// <summary>
    /// Starts stubs/sqlserver/tdsserver.py on a free 127.0.0.1 port with a temp data folder, points
    /// the project's settings (BRGDBMasterConnect.ini, SmallStoreCentral.ini, BCLDB.ini) at it and
    /// creates the store database through StoreDBCreator.CreateDB.
    /// </summary>
    public sealed class SqlServerFixture : IDisposable
    {
        public const string SaPassword = "Sa-Pass-1";
        public string Root { get; private set; }
        public int Port { get; private set; }
        private Process m_Server;

        public SqlServerFixture()
        {
            // A GUID in the folder name keeps each run's data apart.
            Root = Path.Combine(Path.GetTempPath(), "db-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Root);
            // Port 0 lets the stub choose a free port; standard output is redirected because the
            // chosen port is read from it.
            m_Server = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port 0 --data \"{1}\" --user sa --password {2}",
                FindUp("stubs/sqlserver/tdsserver.py"), Path.Combine(Root, "data"), SaPassword))
            { UseShellExecute = false, RedirectStandardOutput = true });
            Port = int.Parse(m_Server.StandardOutput.ReadLine().Split(':')[1]);

            INIDBMasterConnect.PortNumber = Port;
            INIDBMasterConnect.ConnectionType = INIDBMasterConnect.ConnectionTypeCode.SQL_Authentication;
            INIDBMasterConnect.SQLUserID = "sa";
            INIDBMasterConnect.SQLUserPassword = SaPassword;
            INIDBMasterConnect.Save();

            INIStoreCentral.StoreDBFQDN = "127.0.0.1";
            INIStoreCentral.StoreDBPort = Port;
            INIStoreCentral.StoreDBName = "SmallStore";
            INIStoreCentral.StoreDBUser = "StoreUser";
            INIStoreCentral.StoreDBPassword = "Store-Pass-1";
            INIStoreCentral.Save();

            // Called last, once both settings files name the stub's port.
            StoreDBCreator.CreateDB(Root);
        }

        /// <summary>
        /// Each call opens a new connection, which the caller disposes.
        /// </summary>
        public StoreDBConnect Store() { return new StoreDBConnect("J24"); }

        /// <summary>Runs one statement per line of a script under 004_lorreviacom/sql on the given connection.</summary>
        public static void RunScript(SqlConnection inConnection, string inFileName, Func<string, string> inRewrite = null)
        {
            foreach (string line in File.ReadAllLines(FindUp(Path.Combine("004_lorreviacom/sql", inFileName))))
            {
                // Only lines starting with "CREATE", matched case-sensitively, are run; blank
                // lines and any other text are skipped.
                if (!line.StartsWith("CREATE")) continue;
                // When inRewrite is given, it may change each statement before it runs.
                using (SqlCommand cmd = new SqlCommand(inRewrite == null ? line : inRewrite(line), inConnection)) cmd.ExecuteNonQuery();
            }
        }

        /// <summary>A connection as sa to the master database, through INIDBMasterConnect.</summary>
        public SqlConnection Master()
        {
            // The saved master settings build the connection string; the connection is opened
            // before it is returned, and the caller must dispose it.
            SqlConnection con = new SqlConnection(INIDBMasterConnect.GetSQLConnectionString("DBTests", "127.0.0.1"));
            con.Open();
            return con;
        }

        public static string FindUp(string inRelative)
        {
            // Walks from the test binaries' folder up toward the file system root and returns the
            // first folder that holds the relative path.
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string path = Path.Combine(dir.FullName, inRelative);
                if (File.Exists(path)) return path;
            }
            // Reached only when no ancestor folder holds the file.
            throw new FileNotFoundException(inRelative);
        }

        public void Dispose()
        {
            // Pooled connections to the stub are dropped before the stub is stopped.
            SqlConnection.ClearAllPools();
            if (!m_Server.HasExited) m_Server.Kill();
            m_Server.Dispose();
            // An IOException while deleting, for example a file still in use, leaves the folder
            // behind without failing disposal.
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>
    /// xUnit creates one SqlServerFixture for all classes in this collection and does not run their
    /// tests in parallel with each other.
    /// </summary>
    [CollectionDefinition("SqlServer")]
    public class SqlServerCollection : ICollectionFixture<SqlServerFixture> { }
}
