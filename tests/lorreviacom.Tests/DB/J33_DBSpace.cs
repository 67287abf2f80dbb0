/*
 * Checks that the master connection settings saved by the fixture reload from their file. It also
 * checks that DBSpace reports object space and database space for the store database, and that
 * these figures agree with each other.
 */
using System.Data.SqlClient;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J33_DBSpace
    {
        private readonly SqlServerFixture m_DB;
        public J33_DBSpace(SqlServerFixture inDB) { m_DB = inDB; }

        [Fact]
        public void J33_MasterConnectSettingsReload_DBSpaceOfTheStoreDB()
        {
            INIDBMasterConnect.Reload();                // what the fixture saved comes back from BRGDBMasterConnect.ini
            // The port and user match the values the fixture set before calling Save.
            Assert.Equal(m_DB.Port, INIDBMasterConnect.PortNumber);
            Assert.Equal("sa", INIDBMasterConnect.SQLUserID);
            using (SqlConnection master = m_DB.Master())
                Assert.Equal("master", master.Database);

            using (StoreDBConnect db = m_DB.Store())
            {
                // Inserting a calendar ensures T01T holds at least one row.
                new TBLCalendar { CalendarCD = "SPACE", CalendarName = "space" }.Insert(db);
                DBSpace_ObjectMember[] objects = DBSpace.GetObjectMembers(db.Connection, 30);
                DBSpace_ObjectMember cal = objects.First(o => o.Name == "T01T");
                Assert.Equal(DBSpace_ObjectMember.ObjectTypeCode.User, cal.ObjectType);
                // Reserved bytes are reserved pages times 8192, the SQL Server page size.
                Assert.True(cal.RowCount >= 1 && cal.ReservedBytes == cal.ReservedPageCount * 8192);
                long allocate, reserved, used;
                DBSpace.GetDBSpace(db.Connection, 30, out allocate, out reserved, out used);
                Assert.True(allocate >= reserved && reserved >= used && used > 0);
                // The database's reserved total equals the sum of reserved bytes over the objects
                // listed above.
                Assert.Equal(objects.Sum(o => o.ReservedBytes), reserved);
            }
        }
    }
}
