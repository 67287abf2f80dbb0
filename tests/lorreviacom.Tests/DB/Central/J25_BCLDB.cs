/*
 * Runs the BCL database tables against the SQL Server of the shared SqlServerFixture collection.
 * The constructor writes the connection settings into INIBCLDB and creates the database once per
 * run, guarded by a static flag, so later instances only keep the fixture. The theory drives each
 * table class by reflection through its static getter and page reader and the row's Insert, Update
 * and Delete, and checks the update-count guard on a stale copy. A second test writes a packed
 * three-item value straight into a column and checks which fields fall back to defaults when the
 * row is read.
 */
using System;
using System.Data.SqlClient;
using System.Reflection;
using lorrevia.com.BCL.DB;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J25_BCLDB
    {
        /// <summary>
        /// Static because xUnit builds a new instance for each test, and the database must be
        /// created only once.
        /// </summary>
        private static bool s_Created;
        private readonly SqlServerFixture m_DB;

        /// <summary>BCLDB.ini points at the stand-in; the database is made once by BCLDBCreateClass.CreateDB.</summary>
        public J25_BCLDB(SqlServerFixture inDB)
        {
            m_DB = inDB;
            if (s_Created) return;
            INIBCLDB.DBFQDN = "127.0.0.1";
            INIBCLDB.DBPort = inDB.Port;
            INIBCLDB.DBName = "BCL";
            INIBCLDB.DBUser = "BCLUser";
            INIBCLDB.DBPassword = "BCL-Pass-1";
            INIBCLDB.Save();
            BCLDBCreateClass.CreateDB(inDB.Root);
            s_Created = true;
        }

        /// <summary>
        /// Every BCL table through its own statics (GetTBLx, GetTBLxsPage) and the row's
        /// Insert/Update/Delete; a second copy read before an update is refused (update count).
        /// </summary>
        [Theory]
        [InlineData(typeof(TBLUniversalOwner), "U01", "OwnerID")]
        [InlineData(typeof(TBLOwnerApp), "U02", "OwnerAppID")]
        [InlineData(typeof(TBLDepartment), "U03", "DepartmentID")]
        [InlineData(typeof(TBLMonthlyOwnerBilling), "U11", "MonthlyOwnerBillingID")]
        [InlineData(typeof(TBLMonthlyBillingDetail), "U12", "MonthlyBillingDetailID")]
        [InlineData(typeof(TBLMonthlyBillingNode), "U13", "MonthlyBillingNodeID")]
        [InlineData(typeof(TBLMonthlyBillingOther), "U14", "MonthlyBillingOtherID")]
        [InlineData(typeof(TBLUser), "U20", "UserID")]
        [InlineData(typeof(TBLUserJunction), "U21", "UserJunctionID")]
        [InlineData(typeof(TBLHookUser), "U22", "HookID")]
        public void J25_Table_GetPageInsertUpdateDelete(Type inType, string inPrefix, string inKey)
        {
            // Drops the "TBL" prefix; for example, TBLHookUser gives HookUser, so the statics
            // called are GetTBLHookUser and GetTBLHookUsersPage.
            string name = inType.Name.Substring(3);
            // Finds the public static method by the runtime types of the arguments, except that a
            // connection is matched as DBConnectionBase, so methods declared with the base
            // connection type are found when a BCLDBConnect is passed.
            Func<string, object[], object> call = (m, a) => inType.GetMethod(m, BindingFlags.Public | BindingFlags.Static, null, Array.ConvertAll(a, x => x is DBConnectionBase ? typeof(DBConnectionBase) : x.GetType()), null).Invoke(null, a);
            using (BCLDBConnect db = new BCLDBConnect("J25"))
            {
                // Needs a public parameterless constructor on every listed table type.
                DBTableBase row = (DBTableBase)Activator.CreateInstance(inType);
                // Only strings that are writable and still null get "x", so values the constructor
                // already set are left as they are.
                foreach (PropertyInfo p in inType.GetProperties())      // text the caller must give (AppOwnerCD, NodeCD_Sort, SortKey) starts null
                    if (p.PropertyType == typeof(string) && p.CanWrite && p.Name != "EncodedObject" && p.GetValue(row) == null) p.SetValue(row, "x");
                // Gives the owner a distinct name so that the read-back check below shows the name
                // comes through SetRecord decoding.
                if (row is TBLUniversalOwner) ((TBLUniversalOwner)row).OwnerName = "Acme Corporation";
                Assert.Equal(1, row.Insert(db));
                // The key is read after Insert, which is where the row gets it.
                string key = (string)inType.GetProperty(inKey).GetValue(row);
                DBTableBase first = (DBTableBase)call("GetTBL" + name, new object[] { key, db });
                // Two separate copies of the same row, both holding the same update count.
                DBTableBase second = (DBTableBase)call("GetTBL" + name, new object[] { key, db });
                if (row is TBLUniversalOwner) Assert.Equal("Acme Corporation", ((TBLUniversalOwner)first).OwnerName);   // U01002 as SetRecord decodes it
                Assert.Equal(1, first.Update(db));
                // second still carries the update count from before first.Update, so the update is
                // refused.
                Assert.Throws<SQLNonQueryException>(() => second.Update(db));
                // For U20 this reads "Select * From U20T Where U20000 = " followed by the key
                // formatted by SetDBString.
                string select = string.Format("Select * From {0}T Where {0}000 = {1}", inPrefix, DBTableSQLBase.SetDBString(key));
                // The single result shows that the page reader finds the row through the raw
                // select.
                Assert.Single((Array)call("GetTBL" + name + "sPage", new object[] { select, 1, 5, db }));
                Assert.Equal(1, first.Delete(db));
                // After Delete the getter returns null instead of throwing.
                Assert.Null(call("GetTBL" + name, new object[] { key, db }));
            }
        }

        [Fact]
        public void J25_HookUser_ThreeItemInformation_ReadsWithDefaults()
        {
            using (BCLDBConnect db = new BCLDBConnect("J25"))
            {
                // Inserted normally first, so the row exists with every field before one column is
                // overwritten.
                TBLHookUser hook = new TBLHookUser { PrimaryOwnerID = "P1", UserID = "U1", NotificationCD = "N1", NotificationType = TBLHookUser.NotificationTypeCode.Warning, HookName = "hook", UseAnalyze_MailBody = true };
                hook.Insert(db);
                using (SqlConnection c = m_DB.Master())
                {
                    c.ChangeDatabase("BCL");
                    SqlCommand update = new SqlCommand("UPDATE U22T SET U22900 = @info WHERE U22000 = @id", c);
                    // Only three items are written into U22900, fewer than the fields the row
                    // reads back.
                    update.Parameters.AddWithValue("@info", new BSTRX(new[] { "N1", "200", "hook" }).Base64Extension);
                    update.Parameters.AddWithValue("@id", hook.HookID);
                    Assert.Equal(1, update.ExecuteNonQuery());
                }
                TBLHookUser read = TBLHookUser.GetTBLHookUser(hook.HookID, db);
                // The name and type come through, while all four UseAnalyze flags read back false,
                // even UseAnalyze_MailBody, which was inserted as true, so the fields the three
                // items do not cover take their defaults.
                Assert.Equal(new object[] { "hook", TBLHookUser.NotificationTypeCode.Warning, false, false, false, false },
                    new object[] { read.HookName, read.NotificationType, read.UseAnalyze_CloudWatchAlarmName, read.UseAnalyze_CloudWatchStateChange, read.UseAnalyze_MailSubject, read.UseAnalyze_MailBody });
            }
        }
    }
}
