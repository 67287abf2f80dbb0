using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;

namespace lorreviacom.Tests.DB
{
    /// <summary>
    /// The set-up step of the central databases: the common database UCSCommon from
    /// sql/UCSCommonDB.sql (UCSCentralENV.ini points at it), and one owner database per owner from
    /// sql/UCSOwnerDB.sql (+ UCSOwnerDBShared.sql), its tables named through
    /// TBLBaseOwner.SQLQualification when the owner database is shared.
    /// </summary>
    public static class CentralDB
    {
        private static bool s_Ready;
        private static readonly System.Collections.Generic.HashSet<string> s_Databases = new System.Collections.Generic.HashSet<string>();

        public static void Ensure(SqlServerFixture inDB)
        {
            if (s_Ready) return;
            CreateDatabase(inDB, "UCSCommon", c => SqlServerFixture.RunScript(c, "UCSCommonDB.sql"));
            var ini = INICentralENV.INIFile;
            ini["CommonDBHost"].SetStringSingleValue("127.0.0.1");
            ini["CommonDBPort"].SetIntSingleValue(inDB.Port);
            ini["CommonDBName"].SetStringSingleValue("UCSCommon");
            ini["CommonDBUser"].SetStringSingleValue("sa");
            ini["CommonDBPassword"].SetStringSingleValue(SqlServerFixture.SaPassword);
            ini.Save("UCS");
            s_Ready = true;
        }

        /// <summary>A TBLOwner row in the common database and its owner database (shared: tables <OwnerCD>_XnnT in inDBName).</summary>
        public static TBLOwner NewOwner(SqlServerFixture inDB, string inOwnerCD, string inDBName = null)
        {
            Ensure(inDB);
            bool shared = inDBName != null;
            string dbName = inDBName ?? "Owner_" + inOwnerCD;
            CreateDatabase(inDB, dbName, c =>
            {
                if (s_Databases.Add(dbName + "/")) SqlServerFixture.RunScript(c, "UCSOwnerDBShared.sql");
                SqlServerFixture.RunScript(c, "UCSOwnerDB.sql", shared ? (System.Func<string, string>)(s => TBLBaseOwner.SQLQualification(s, inOwnerCD)) : null);
            });
            TBLOwner owner = new TBLOwner { OwnerCD = inOwnerCD, OwnerName = inOwnerCD, OwnerDB_FQDN = "127.0.0.1", OwnerDB_Port = inDB.Port.ToString(),
                OwnerDB_DBName = dbName, OwnerDB_UserCD = "sa", OwnerDB_Password = SqlServerFixture.SaPassword, IsSharedOwnerDB = shared };
            using (UCSDBConnectCommon common = new UCSDBConnectCommon("DBTests"))
            using (UCSDBTransactionCommon tr = new UCSDBTransactionCommon(common))
            {
                owner.Insert(tr);
                tr.Commit();
            }
            return owner;
        }

        /// <summary>The keys (first column) an owner-database select gives, its value passed as the SqlParameter @id.</summary>
        public static string[] Keys(UCSDBConnectOwner inCon, string inSelect, string inID)
        {
            var keys = new System.Collections.Generic.List<string>();
            using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(inSelect, inCon))
            {
                cmd.Parameters.AddWithValue("@id", inID);
                using (SqlDataReader r = cmd.ExecuteReader()) while (r.Read()) keys.Add(r.GetString(0));
            }
            return keys.ToArray();
        }

        private static void CreateDatabase(SqlServerFixture inDB, string inName, System.Action<SqlConnection> inSetUp)
        {
            using (SqlConnection master = inDB.Master())
            {
                if (s_Databases.Add(inName)) new SqlCommand("CREATE DATABASE [" + inName + "]", master).ExecuteNonQuery();
                master.ChangeDatabase(inName);
                inSetUp(master);
            }
        }
    }
}
