/*
 * Tests TBLNode together with its cloud sub-record, endpoint, INI file lines and monitor row in
 * one owner database. The node is then deleted, and the test checks that those related rows go
 * with it while an unrelated extension row stays. It also checks how a node given as JSON maps to
 * a display name and a response-watch setting, and that EncodeString keeps the node's tags.
 * OwnerDB gives the J27 to J32 classes one owner with its own database, created on first use.
 */
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;
using lorrevia.com.UCS.Common;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J27_Nodes
    {
        private readonly TBLOwner m_Owner;
        /// <summary>
        /// Every class that calls OwnerDB.Get shares the same owner and database, so rows from
        /// other tests may already be there.
        /// </summary>
        public J27_Nodes(SqlServerFixture inDB) { m_Owner = OwnerDB.Get(inDB); }

        [Fact]
        public void J27_Node_Amazon_Endpoint_INIFile_Extension_DeleteCascades()
        {
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J27", m_Owner))
            {
                TBLNode node = new TBLNode { NodeCD = "NODE27", NodeName = "web", AllowSalesNodeType = AllowSalesNodeTypeCode.WindowsOnAmazon };
                // Filled in through the node itself, so node.Insert stores it; the InstanceID read
                // back below confirms this.
                TBLNode_Amazon aws = node.TBLNode_Amazon;                       // kept only when complete
                aws.UseAPIWatch = true; aws.CertificateID = "C1"; aws.RegionSystemName = "ap-northeast-1"; aws.InstanceID = "i-0123";
                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    node.Insert(tr);                                           // A01T and its B02T monitor row
                    new TBLEndpoint { NodeID = node.NodeID, IsEnable = true, EndpointType = EndpointTypeCode.Ping, ForUseEndpoint = "127.0.0.1", ForDisplayEndpoint = "lo" }.Insert(tr);
                    new TBLNodeINIFile { NodeID = node.NodeID, INIFileStrings = new[] { "[Key]", "v" } }.Insert(tr);
                    tr.Commit();
                }
                TBLNode read = TBLNode.GetTBLNodeFromNodeCD(con, "NODE27");
                // CloudType and NodeType are never set here; they come from AllowSalesNodeType.
                Assert.Equal(CloudTypeCode.Amazon, read.CloudType);
                Assert.Equal("i-0123", read.TBLNode_Amazon.InstanceID);
                Assert.Equal(NodeTypeCode.Agent_WindowsAmazon, read.NodeType);
                // a node sent as JSON (Windows, default cloud, Hitachi Cloud) is shown as a server whose response watch may be chosen
                AllowSalesNodeTypeCode sales = lorrevia.com.UCS.Json.JsonNode.GetObject("{\"NodeType\":100,\"CloudType\":0,\"CloudSubType\":200}").GetAllowSalesNodeType();
                // Both values come from the sales type worked out from the JSON node.
                Assert.Equal(new object[] { "Windows(Hitachi Cloud)", INISystemValues.ResponseWatchTypeCode.Allow }, new object[] { INISystemValues.GetInstance().EditNodeType(sales), INISystemValues.GetInstance().AllowResponseWatch(sales, false) });
                // The monitor row that the node insert adds starts as Unknown.
                Assert.Equal(NodeStatusTypeCode.Unknown, TBLMonitorNode.GetTBLMonitorNode(con, node.NodeID).NodeStatusType);
                Assert.Equal("lo", TBLEndpoint.GetTBLEndpoints("Select * From A03T Where A03001 = " + DBTableSQLBase.SetDBString(node.NodeID), con)[0].ForDisplayEndpoint);
                Assert.Equal(new[] { "[Key]", "v" }, TBLNodeINIFile.GetTBLNodeINIFile(con, node.NodeID).INIFileStrings);

                // Inserted in the same transaction as the delete, to show that the cascade leaves
                // unrelated rows alone.
                TBLExtension ext = new TBLExtension { ExtensionType = "T", ExtensionData = "data" };
                ext.KeyDictionary["k"] = "v";
                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    ext.Insert(tr);
                    // The node is read with a lock inside the transaction, then deleted, which
                    // also removes its monitor row, endpoint and INI file.
                    TBLNode.GetTBLNodeWithLock(tr, node.NodeID).Delete(tr);
                    tr.Commit();
                }
                Assert.Null(TBLNode.GetTBLNode(con, node.NodeID));
                Assert.Null(TBLMonitorNode.GetTBLMonitorNode(con, node.NodeID));
                Assert.Empty(TBLEndpoint.GetTBLEndpoints("Select * From A03T Where A03001 = " + DBTableSQLBase.SetDBString(node.NodeID), con));
                Assert.Null(TBLNodeINIFile.GetTBLNodeINIFile(con, node.NodeID));
                Assert.Equal("data", TBLExtension.GetTBLExtension(con, ext.RecordID).ExtensionData);
            }
        }

        [Fact]
        public void J27_Node_EncodeString_KeepsSelectTags()
        {
            TBLNode node = new TBLNode { NodeCD = "NODE27E", NodeName = "web" };
            // Tags are given out of order and come back sorted from the encoded copy.
            node.SelectTags = new[] { "b", "a" };
            // No database is used: EncodeString and the string constructor round trip in memory.
            TBLNode copy = new TBLNode(node.EncodeString);
            Assert.Equal(new[] { "a", "b" }, copy.SelectTags);
            Assert.Equal("NODE27E", copy.NodeCD);
        }
    }

    /// <summary>One owner with its own (not shared) owner database, for J27 to J32.</summary>
    public static class OwnerDB
    {
        private static TBLOwner s_Owner;
        /// <summary>
        /// The first call creates owner OWN1; later calls return the same object.
        /// </summary>
        public static TBLOwner Get(SqlServerFixture inDB) { return s_Owner ?? (s_Owner = CentralDB.NewOwner(inDB, "OWN1")); }
    }
}
