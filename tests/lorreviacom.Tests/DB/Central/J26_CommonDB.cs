/*
 * Exercises the common database and the owner databases that CentralDB sets up. It covers owners
 * sharing one database, shared-database, junction and relay rows, default owner data, truncating
 * and dropping one owner's tables, the TBLOwner update-count guard, and ChangeOwner. Owners in a
 * shared database get table names prefixed with their owner code, so per-owner counts here show
 * that the prefixes keep the owners' data apart inside one database.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J26_CommonDB
    {
        private readonly SqlServerFixture m_DB;
        /// <summary>
        /// CentralDB.Ensure returns at once after its first run, so calling it from every
        /// constructor costs nothing further.
        /// </summary>
        public J26_CommonDB(SqlServerFixture inDB) { m_DB = inDB; CentralDB.Ensure(inDB); }

        [Fact]
        public void J26_Owners_SharedDB_Another_MORelay_OwnerDBDefaults_Truncate_Drop()
        {
            // Both owners are placed in the same database, Shared1.
            TBLOwner a = CentralDB.NewOwner(m_DB, "SHA1", "Shared1"), b = CentralDB.NewOwner(m_DB, "SHA2", "Shared1");
            using (UCSDBConnectCommon common = new UCSDBConnectCommon("J26"))
            {
                Assert.Equal("Shared1", TBLOwner.GetTBLOwner(common, a.OwnerID).OwnerDB_DBName);
                TBLSharedDB shared = new TBLSharedDB { SharedCD = "S1", FQDN = "127.0.0.1", Port = m_DB.Port, DBName = "Shared1", UserCD = "sa", Password = "pw" };
                shared.Insert(common);
                // Expects a and b, the two owners created in Shared1 above.
                Assert.Equal(2, TBLSharedDB.GetTBLSharedDB(common, shared.SharedID).GetOwnerCount(common));
                TBLAnother another = new TBLAnother { AnotherCD = "AN1", FQDN = "host", Port = 443 };
                another.Insert(common);
                // Links owner a to the new TBLAnother row through their IDs.
                new TBLAnotherJunction(a.OwnerID, another.AnotherID).Insert(common);
                // The raw select filters column Z22002 on the TBLAnother ID.
                Assert.Single(TBLAnotherJunction.GetTBLAnotherJunctions("Select * From Z22T Where Z22002 = " + DBTableSQLBase.SetDBString(another.AnotherID), common));
                TBLMORelay relay = new TBLMORelay { MOKeyword = "KW", OwnerCD = "SHA1", NodeID = "N1" };
                relay.Insert(common);
                // The relay row is found again by its keyword alone.
                Assert.Equal("N1", TBLMORelay.GetTBLMORelay(common, "KW").NodeID);
            }

            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J26", a))
            using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
            {
                // The default rows go into owner a's prefixed tables and are committed together.
                TBLOwner.DefaultInsert(tr);
                TBLOwner.DefaultNotificationInsert(tr, "ops@example.com");
                tr.Commit();
            }
            using (UCSDBConnectOwner ca = new UCSDBConnectOwner("J26", a))
            using (UCSDBConnectOwner cb = new UCSDBConnectOwner("J26", b))
            {
                // Owner a has ten default error conditions while owner b has none, although both
                // live in Shared1.
                Assert.Equal(10, TBLErrorCondition.GetTBLErrorConditions("Select * From A11T", ca).Length);   // SHA1_A11T
                Assert.Empty(TBLErrorCondition.GetTBLErrorConditions("Select * From A11T", cb));              // SHA2_A11T
                Assert.Single(TBLNotificationRoute.GetTBLNotificationRoutes("Select * From C31T", ca));
                int d99;
                // Only the effect on the table is checked; the out count is not.
                TBLOwner.TruncateOwnerTable(ca, out d99);
                Assert.Empty(TBLErrorCondition.GetTBLErrorConditions("Select * From A11T", ca));
            }
            int deleted;
            // The drop takes a connection name and the owner rather than an open connection.
            TBLOwner.DropOwnerTable("J26", b, out deleted);
            using (SqlConnection c = m_DB.Master())
            {
                c.ChangeDatabase("Shared1");
                SqlCommand count = new SqlCommand("select count(*) from sys.objects where name = @name", c);
                count.Parameters.AddWithValue("@name", "SHA2_A11T");
                // The system catalog shows that owner b's table is gone while owner a's is still
                // there.
                Assert.Equal(0, (int)count.ExecuteScalar());
                count.Parameters["@name"].Value = "SHA1_A11T";
                Assert.Equal(1, (int)count.ExecuteScalar());
            }
        }

        [Fact]
        public void J26_OwnerUpdateCount_StaleCopyRefused()
        {
            TBLOwner owner = CentralDB.NewOwner(m_DB, "LOCK1");
            using (UCSDBConnectCommon common = new UCSDBConnectCommon("J26"))
            using (UCSDBTransactionCommon tr = new UCSDBTransactionCommon(common))
            {
                // first is read with a lock and second without one, inside one transaction; both
                // start with the same update count.
                TBLOwner first = TBLOwner.GetTBLOwnerWithLock(tr, owner.OwnerID), second = TBLOwner.GetTBLOwner(tr, owner.OwnerID);
                first.OwnerName = "renamed";
                first.Update(tr);
                // The stale copy is refused even inside the transaction that made the first
                // update.
                Assert.Throws<SQLNonQueryException>(() => second.Update(tr));
                tr.Commit();
            }
        }

        [Fact]
        public void J26_ChangeOwner_OnlyFromSharedToSharedOwner()
        {
            TBLOwner dedicated = CentralDB.NewOwner(m_DB, "DED1"), c = CentralDB.NewOwner(m_DB, "SHA3", "Shared1"), d = CentralDB.NewOwner(m_DB, "SHA4", "Shared1");
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J26", dedicated))
            {
                // An owner with its own database cannot switch, neither on the connection nor on
                // the transaction, and the refused calls leave both OwnerCD values unchanged.
                Assert.Throws<DBUserException>(() => con.ChangeOwner(c));
                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    Assert.Throws<DBUserException>(() => tr.ChangeOwner(c));
                    Assert.Equal(new[] { "DED1", "DED1" }, new[] { con.OwnerCD, tr.OwnerCD });
                }
            }
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J26", c))
            {
                // Switching between two owners in the same shared database works and updates
                // OwnerCD.
                con.ChangeOwner(d);
                Assert.Equal("SHA4", con.OwnerCD);
            }
        }
    }
}
