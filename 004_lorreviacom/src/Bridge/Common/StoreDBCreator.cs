/*
 * Creates the store database from three SQL scripts embedded in the assembly. Their placeholders
 * are filled from INIStoreCentral and the static size settings. CreateDB builds all three script
 * texts first, then runs them in order (database, user, tables) over one connection opened with
 * INICommonDB's creation connection string.
 */
using System;
using System.Linq;
using System.Text;
using lorrevia.com.Bridge.DB;
using System.Security;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;

namespace lorrevia.com.Bridge.Common
{
	public class StoreDBCreator
	{
		/// <summary>
		/// Static, so a value set here applies to every later CreateDB call in the process.
		/// </summary>
		private static int s_DBSizeMB = 1024;
		public static int DBSizeMB
		{
			get { return s_DBSizeMB; }
			set { s_DBSizeMB = value; }
		}
		private static int s_DBLogSizeMB = 512;
		public static int DBLogSizeMB
		{
			get { return s_DBLogSizeMB; }
			set { s_DBLogSizeMB = value; }
		}

		public static void CreateDB(string inFolderPath)
		{
			// The data and log files are named after the database inside the given folder; a name
			// X in folder F gives F\X.mdf and F\X_log.ldf.
			string tempDBPath = Path.Combine(inFolderPath, INIStoreCentral.StoreDBName + ".mdf");
			string tempLogPath = Path.Combine(inFolderPath, INIStoreCentral.StoreDBName + "_log.ldf");

			StringBuilder tempCreateDBString = GetSQL("lorrevia.com.Bridge.Common.CreateDB.sql", INIStoreCentral.StoreDBName, tempDBPath, s_DBSizeMB.ToString(), tempLogPath, s_DBLogSizeMB.ToString(), INIStoreCentral.StoreDBUser, INIStoreCentral.StoreDBPassword);
			StringBuilder tempCreateUserString = GetSQL("lorrevia.com.Bridge.Common.CreateUser.sql", INIStoreCentral.StoreDBName, tempDBPath, s_DBSizeMB.ToString(), tempLogPath, s_DBLogSizeMB.ToString(), INIStoreCentral.StoreDBUser, INIStoreCentral.StoreDBPassword);
			StringBuilder tempCreateTBLString = GetSQL("lorrevia.com.Bridge.Common.CreateTBL.sql", INIStoreCentral.StoreDBName, tempDBPath, s_DBSizeMB.ToString(), tempLogPath, s_DBLogSizeMB.ToString(), INIStoreCentral.StoreDBUser, INIStoreCentral.StoreDBPassword);

			INICommonDB tempINICommonDB = new INICommonDB();
			using (SqlConnection tempConnection = new SqlConnection(tempINICommonDB.GetDBCreateConnectString(
				"StoreDBCreator",
				INIStoreCentral.StoreDBFQDN,
				INIStoreCentral.StoreDBPort)))
			{
				// The three commands run one after another on this connection. An error in one
				// throws and stops the ones after it, and nothing here undoes the commands that
				// already ran.
				tempConnection.Open();
				SqlCommand tempCommandCreateDB = new SqlCommand(tempCreateDBString.ToString(), tempConnection);
				tempCommandCreateDB.CommandTimeout = INIStoreCentral.DBCreateCommandTimeoutSeconds;
				tempCommandCreateDB.ExecuteNonQuery();
				SqlCommand tempCommandCreateUser = new SqlCommand(tempCreateUserString.ToString(), tempConnection);
				tempCommandCreateUser.CommandTimeout = INIStoreCentral.DBCreateCommandTimeoutSeconds;
				tempCommandCreateUser.ExecuteNonQuery();
				SqlCommand tempCommandCreateTBL = new SqlCommand(tempCreateTBLString.ToString(), tempConnection);
				tempCommandCreateTBL.CommandTimeout = INIStoreCentral.DBCreateCommandTimeoutSeconds;
				tempCommandCreateTBL.ExecuteNonQuery();
			}


		}
		private static StringBuilder GetSQL(string inResource, string inDBName, string inDBPath, string inDBSize, string inLogPath, string inLogSize, string inUserName, string inPassword)
		{
			StringBuilder tempStringBuilder = new StringBuilder();
			// Each script is read line by line from the embedded resource, decoded as Shift_JIS.
			using (TextReader tempTextReader = new TextReader(Assembly .GetExecutingAssembly() , inResource, TextEncode.Shift_JIS))
			{
				while (tempTextReader.Read())
				{
					string tempSQL = tempTextReader.Line.Trim();
					if (CheckSql(tempSQL))
					{
						// Every kept line goes through string.Format with the placeholders {0}
						// name, {1} data path, {2} size, {3} log path, {4} log size, {5} user and
						// {6} password. Any literal brace in a script must therefore be doubled,
						// or Format throws.
						tempStringBuilder.Append(string.Format(tempSQL,
							inDBName, inDBPath, inDBSize, inLogPath, inLogSize, inUserName, inPassword) + Environment.NewLine);
					}
				}
			}
			return tempStringBuilder;
		}
		private static bool CheckSql(string inSQL)
		{
			if (inSQL.Length == 0)
			{
				return false;
			}
			// GO is a batch separator for SQL tools but not SQL itself, so it is dropped and each
			// script runs as a single batch. The comparison is exact after trimming, so a
			// lowercase go is kept.
			if (inSQL == "GO")
			{
				return false;
			}
			if (inSQL.StartsWith("//"))
			{
				return false;
			}
			return true;
		}
	}
}
