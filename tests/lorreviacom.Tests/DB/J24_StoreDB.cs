/*
 * Tests the store database that the fixture created, through StoreDBConnect. It covers inserting
 * and reading calendars, holidays, cloud credentials and store owners, the update-count lock,
 * paged selects, and the INIStore and ShortMemoStore stores. Each test opens its own connection
 * from the shared fixture. Where later reads filter by owner or calendar, the test uses fresh
 * GUIDs, so rows left behind by other tests do not disturb its checks. The INIStore and
 * ShortMemoStore calls take no connection argument and run outside the using blocks.
 */
using System;
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J24_StoreDB
    {
        private readonly SqlServerFixture m_DB;
        public J24_StoreDB(SqlServerFixture inDB) { m_DB = inDB; }

        [Fact]
        public void J24_CreateDB_INIStore_Memo_Calendar_Certificates_StoreOwner()
        {
            string owner = GUID.GetGUID();
            using (StoreDBConnect db = m_DB.Store())
            {
                Assert.Equal("SmallStore", db.DB_DBName);   // CreateDB made the database and the login the store connects with

                TBLCalendar cal = new TBLCalendar { CalendarCD = "JP", CalendarName = "Japan", OwnerID = owner };
                cal.Insert(db);
                // The days are stored out of order; the read below returns them sorted as 3, 4, 6.
                TBLHoliday hol = new TBLHoliday { CalendarID = cal.CalendarID, YYYYMM = "202405", Days = new[] { 6, 3, 4 } };
                hol.Insert(db);
                Assert.Equal("Japan", TBLCalendar.GetTBLCalendar(cal.CalendarID, db).CalendarName);
                Assert.Equal(new[] { 3, 4, 6 }, TBLHoliday.GetTBLHoliday(hol.HolidayID, db).Days);

                TBLAmazonCertificate aws = new TBLAmazonCertificate { AmazonCertificateName = "aws", CredentialPassword = "pw", SecretAccessKey = "secret/key", OwnerID = owner };
                aws.Insert(db);
                // The secret, slash included, must come back unchanged.
                Assert.Equal("secret/key", TBLAmazonCertificate.GetTBLAmazonCertificate(aws.AmazonCertificateID, db).SecretAccessKey);
                TBLAzureCertificate azure = new TBLAzureCertificate { AzureCertificateName = "azure", OwnerID = owner };
                // The certificate bytes are stored under a password and read back with the same
                // password; 0 and 255 cover both ends of the byte range.
                azure.SetAzureCertificateData("pw", new byte[] { 0, 1, 2, 255 });
                azure.Insert(db);
                Assert.Equal(new byte[] { 0, 1, 2, 255 }, TBLAzureCertificate.GetTBLAzureCertificatesWithOwnerID(owner, db)[0].GetAzureCertificateData("pw"));
                TBLAzureApplication app = new TBLAzureApplication { ApplicationID = "app", ClientSecret = "s", CredentialPassword = "pw", OwnerID = owner };
                app.Insert(db);
                Assert.Equal("app", TBLAzureApplication.GetTBLAzureApplication(app.AzureApplicationID, db).ApplicationID);

                TBLStoreOwner so = new TBLStoreOwner { CloudID = "C1", CloudCD = "CLOUD", OwnerID = owner, OwnerCD = "OWNER", WebServicePassword = "wpw" };
                so.Insert(db);
                Assert.Equal("wpw", TBLStoreOwner.GetTBLStoreOwner(so.StoreOwnerID, db).WebServicePassword);
            }

            INIStore ini = new INIStore("J24", owner, "settings");
            // A name that was never saved for this fresh owner has no generation yet.
            Assert.True(ini.GenerationNotFound);
            ini.Save_INIStrings(new[] { "[Key]", "value" });
            // The value saved under "settings" is found when reading with "SETTINGS", so the name
            // match ignores case.
            Assert.Equal("value", new INIStore("J24", owner, "SETTINGS")["Key"].GetStringSingleValue(""));

            ShortMemoStore memo = new ShortMemoStore();
            memo["k"] = "v";
            memo.Save();
            // The second instance loads the saved memo by its MemoID.
            ShortMemoStore read = new ShortMemoStore(memo.MemoID);
            Assert.False(read.Updated);
            Assert.Equal("v", read["k"]);
            // The expiry lies about five minutes ahead and is checked with a minute's margin on
            // either side.
            Assert.InRange(read.ExpireTime.DateTime, DateTime.UtcNow.AddMinutes(4), DateTime.UtcNow.AddMinutes(6));
        }

        [Fact]
        public void J24_UpdateCountLock_StaleRowIsRefusedAndRestored()
        {
            using (StoreDBConnect db = m_DB.Store())
            {
                TBLHoliday hol = new TBLHoliday { CalendarID = "cal", YYYYMM = "202401", Days = new[] { 1 } };
                hol.Insert(db);
                // Two copies of the same row are read, each holding the same update count.
                TBLHoliday first = TBLHoliday.GetTBLHoliday(hol.HolidayID, db), second = TBLHoliday.GetTBLHoliday(hol.HolidayID, db);
                first.Days = new[] { 2 };
                // The first update moves the row's count on, so the second copy now holds a stale
                // count.
                first.Update(db);
                second.Days = new[] { 3 };
                // The stale update is refused with SQLNonQueryException, and the next check shows
                // its count left at 0.
                Assert.Throws<SQLNonQueryException>(() => second.Update(db));
                Assert.Equal(0, second.UpdateCount);
                // Delete compares the same count, so it is refused too.
                Assert.Throws<SQLNonQueryException>(() => second.Delete(db));
                // RefreshWithCheck reports false for the stale copy and true for the current one.
                Assert.True(second.RefreshWithCheck(db) == false && first.RefreshWithCheck(db));
                Assert.Equal(1, first.Delete(db));
                // A locked read outside a transaction throws UserException; inside a transaction,
                // the deleted row gives null.
                Assert.Throws<UserException>(() => TBLHoliday.GetTBLHolidayWithLock(hol.HolidayID, db));
                db.BeginTransaction();
                Assert.Null(TBLHoliday.GetTBLHolidayWithLock(hol.HolidayID, db));
                db.RollbackTransaction();
            }
        }

        [Fact]
        public void J24_Paging_RowNumberIsFirstRowOffsetIsCount()
        {
            string cal = GUID.GetGUID();
            using (StoreDBConnect db = m_DB.Store())
            {
                // Five months are written for one fresh calendar, so the select below sees only
                // these rows.
                foreach (string m in new[] { "01", "02", "03", "04", "05" })
                    new TBLHoliday { CalendarID = cal, YYYYMM = "2024" + m, Days = new int[0] }.Insert(db);
                string select = "Select * From T02T Where T02002 = " + DBTableSQLBase.SetDBString(cal) + " Order By T02003";
                // The arguments are first row number and row count: starting at row 2, two rows
                // give February and March.
                Assert.Equal(new[] { "202402", "202403" }, TBLHoliday.GetTBLHolidaysPage(select, 2, 2, db).Select(h => h.YYYYMM));
                // Starting at row 5 only May remains, so a count of 3 still yields one row.
                Assert.Equal(new[] { "202405" }, TBLHoliday.GetTBLHolidaysPage(select, 5, 3, db).Select(h => h.YYYYMM));
            }
        }

        [Fact]
        public void J24_INIStore_KeepsMaxGenCountGenerations()
        {
            string owner = GUID.GetGUID();
            INIStore ini = new INIStore("J24", owner, "GEN");
            // Saves MaxGenCount + 2 generations, each holding its own loop number.
            for (int i = 1; i <= INIStoreCentral.MaxGenCount + 2; i++) ini.Save_INIStrings(new[] { "[Gen]", i.ToString() });
            Assert.Equal((INIStoreCentral.MaxGenCount + 2).ToString(), new INIStore("J24", owner, "GEN")["Gen"].GetStringSingleValue(""));
            using (StoreDBConnect db = m_DB.Store())
            {
                TBLINIStore store = TBLINIStore.FindTBLINIStore(db, owner, "GEN");
                // The newest value reads back, yet only MaxGenCount D02T rows remain for the
                // store, so the two generations beyond the limit are not kept.
                Assert.Equal(INIStoreCentral.MaxGenCount, TBLINIData.GetTBLINIDatas("Select * From D02T Where D02001 = " + DBTableSQLBase.SetDBString(store.INIStoreID), db).Length);
            }
        }
    }
}
