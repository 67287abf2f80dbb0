/*
 * Stores error conditions, error exceptions, a notification exception, a monitor instance and
 * monitor statuses in the shared OWN1 owner database. Each is read back through its base-class
 * getter. The assertions check that each getter returns the subclass that matches the stored type
 * and keeps subclass-only fields such as BusyMaxPercent, MessageID and ProcessCount.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.UCS.Central;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J28_Monitor
    {
        private readonly TBLOwner m_Owner;
        public J28_Monitor(SqlServerFixture inDB) { m_Owner = OwnerDB.Get(inDB); }

        [Fact]
        public void J28_Conditions_Excepts_Statuses_ReadBackAsTheirSubclass()
        {
            // New GUIDs keep this test's rows apart from others in the same owner database.
            string node = GUID.GetGUID(), instance = GUID.GetGUID();
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J28", m_Owner))
            {
                TBLErrorCondition_CPUBusy cpu = new TBLErrorCondition_CPUBusy { NodeID = node, CPUName = "_Total", BusyMaxPercent = 90, LimitMinutes = 5, IsEnable = true };
                TBLErrorExcept_EventLog except = new TBLErrorExcept_EventLog { NodeID = node, LogNamePattern = "App*", MessageID = 7, IsEnable = true };
                TBLNotificationExcept notify = new TBLNotificationExcept { NotificationExceptCD = "NE1", NotificationExceptName = "quiet", IsEnable = true };
                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    cpu.Insert(tr);
                    except.Insert(tr);
                    notify.Insert(tr);
                    tr.Commit();
                }
                // Assert.IsType passes only if the base getter builds exactly this subclass.
                TBLErrorCondition_CPUBusy readCpu = Assert.IsType<TBLErrorCondition_CPUBusy>(TBLErrorCondition.GetTBLErrorCondition(con, cpu.ErrorConditionID));
                Assert.Equal(90, readCpu.BusyMaxPercent);
                Assert.Equal(ErrorConditionTypeCode.CPUBusy, readCpu.ErrorConditionType);
                Assert.Equal(7, Assert.IsType<TBLErrorExcept_EventLog>(TBLErrorExcept.GetTBLErrorExcept(con, except.ErrorExceptID)).MessageID);
                Assert.Equal("quiet", TBLNotificationExcept.GetTBLNotificationExcept(con, notify.NotificationExceptID).NotificationExceptName);

                // The instance row is written without a transaction before the statuses that refer
                // to it by node and instance.
                new TBLMonitorInstance(instance, node, "host", NodeStatusTypeCode.Good).Insert(con);
                TBLMonitorStatus_Process process = new TBLMonitorStatus_Process(node, instance) { ProcessName = "w3wp", ProcessCount = 3 };
                process.Insert(con);
                TBLMonitorStatus_CPUBusy busy = new TBLMonitorStatus_CPUBusy(node, instance) { CPUName = "_Total", BusyPercent = 12.5f };
                busy.Insert(con);
                // Sorted by B01702, the statuses come back as CPUBusy and then Process, although
                // Process was inserted first, so the order comes from that column's values and not
                // from insertion.
                TBLMonitorStatus[] statuses = TBLMonitorStatus.GetTBLMonitorStatuses("Select * From B01T Where B01101 = " + DBTableSQLBase.SetDBString(node) + " Order By B01702", con);
                Assert.Equal(new[] { TBLMonitorStatus.MonitorTypeCode.CPUBusy, TBLMonitorStatus.MonitorTypeCode.Process }, System.Array.ConvertAll(statuses, s => s.MonitorType));
                Assert.Equal(3, ((TBLMonitorStatus_Process)statuses[1]).ProcessCount);
                Assert.Equal("w3wp", ((TBLMonitorStatus_Process)statuses[1]).ProcessName);
                // The status given to the instance constructor is stored and read back.
                Assert.Equal(NodeStatusTypeCode.Good, TBLMonitorInstance.GetTBLMonitorInstance(con, instance).NodeStatusType);
            }
        }
    }
}
