/*
 * Checks console messages and their status updates, message customization, mail and phone
 * notification rows, and phone incidents with their history and monitor rows, all in the shared
 * OWN1 owner database. The first test follows a console message from the list read with (true,
 * false) to the list read with (false, true) after StatusUpdate. The second inserts a chain of
 * linked rows in one transaction and reads each back by its key.
 */
using System.Linq;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;
using Xunit;

namespace lorreviacom.Tests.DB
{
    [Collection("SqlServer")]
    public class J29_ConsolePhone
    {
        private readonly TBLOwner m_Owner;
        public J29_ConsolePhone(SqlServerFixture inDB) { m_Owner = OwnerDB.Get(inDB); }

        [Fact]
        public void J29_ConsoleStatusUpdate_MovesMessageBetweenUnconfirmedAndConfirmed()
        {
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J29", m_Owner))
            {
                // A new node GUID keeps this message apart from others in the shared owner
                // database.
                TBLConsoleInfo info = new TBLConsoleInfo(ConsoleInfoTypeCode.Message) { NodeID = GUID.GetGUID(), OccurredTime = UTCDateTime.NowDateTime };
                info.Insert(con);
                // The notification row is linked to the message by ConsoleID.
                new TBLConsoleNotification { NodeID = info.NodeID, ConsoleID = info.ConsoleID }.Insert(con);
                Assert.Contains(TBLConsoleInfo.GetTBLConsoleInfos(true, false, 100, con), c => c.ConsoleID == info.ConsoleID);
                // After this single call, the row's UpdateCount is 1, its message type is Error
                // for ConfirmError, and its Remarks holds the given text.
                TBLConsoleInfo.StatusUpdate(con, info.ConsoleID, ConsoleStatusTypeCode.ConfirmError, "checked");
                Assert.DoesNotContain(TBLConsoleInfo.GetTBLConsoleInfos(true, false, 100, con), c => c.ConsoleID == info.ConsoleID);
                TBLConsoleInfo read = TBLConsoleInfo.GetTBLConsoleInfos(false, true, 100, con).Single(c => c.ConsoleID == info.ConsoleID);
                Assert.Equal(1, read.UpdateCount);
                Assert.Equal(ConsoleMessageTypeCode.Error, read.ConsoleMessageType);
                Assert.Equal("checked", TBLConsoleInfo.GetTBLConsoleInfo(con, info.ConsoleID).Remarks);
                // The notification row stays in place: exactly one C02T row still points to the
                // message after the status change.
                Assert.Single(CentralDB.Keys(con, "Select C02000 From C02T Where C02003 = @id", info.ConsoleID));

                TBLMessageCustomize custom = new TBLMessageCustomize { MessageCD = "MSG1", IsEnable = true };
                custom.Insert(con);
                // The same status-update path on a customize row also leaves UpdateCount at 1.
                TBLMessageCustomize.StatusUpdate(con, custom.MessageCustomizeID, ConsoleStatusTypeCode.ExceptMessage, "r");
                Assert.Equal(1, TBLMessageCustomize.GetTBLMessageCustomize(con, custom.MessageCustomizeID).UpdateCount);
            }
        }

        [Fact]
        public void J29_MailAndPhoneNotification_Incident_History_Monitor()
        {
            using (UCSDBConnectOwner con = new UCSDBConnectOwner("J29", m_Owner))
            {
                TBLMailNotification mail = new TBLMailNotification { MailNotificationCD = "M1", MailNotificationName = "mail", IsEnable = true };
                TBLPhoneNotification phone = new TBLPhoneNotification { PhoneNotificationCD = "P1", PhoneNotificationName = "phone", IsEnable = true, PhoneRetryCount = 2 };
                // UserIDs is an array column, checked below to come back in the same order.
                TBLPhoneIncident incident = new TBLPhoneIncident { UserIDs = new[] { "U1", "U2" }, FromPhoneNumber = "+8100", MaximumRetryCount = 2, StartTime = UTCDateTime.NowDateTime };
                using (UCSDBTransactionOwner tr = new UCSDBTransactionOwner(con))
                {
                    mail.Insert(tr);
                    new TBLMailNotificationLink { MailNotificationID = mail.MailNotificationID, UserID = "U1" }.Insert(tr);
                    phone.Insert(tr);
                    // The incident needs the phone notification's ID, which exists only after
                    // phone.Insert, so the order of steps inside the transaction matters.
                    incident.PhoneNotificationID = phone.PhoneNotificationID;
                    incident.Insert(tr);
                    // The history and monitor rows are both keyed by the ID that incident.Insert
                    // assigned.
                    new TBLPhoneHistory { PhoneIncidentID = incident.PhoneIncidentID, UserID = "U1", PhoneNumber = "+8111", TwilioSID = "CA1" }.Insert(tr);
                    new TBLPhoneMonitor { PhoneIncidentID = incident.PhoneIncidentID, OwnerCD = m_Owner.OwnerCD, RetryCount = 1, NextRunTime = UTCDateTime.NowDateTime }.Insert(tr);
                    tr.Commit();
                }
                Assert.Equal("mail", TBLMailNotification.GetTBLMailNotification(con, mail.MailNotificationID).MailNotificationName);
                // Exactly one link row refers to the mail notification through C12001.
                Assert.Single(CentralDB.Keys(con, "Select C12000 From C12T Where C12001 = @id", mail.MailNotificationID));
                Assert.Equal(2, TBLPhoneNotification.GetTBLPhoneNotification(con, phone.PhoneNotificationID).PhoneRetryCount);
                Assert.Equal(new[] { "U1", "U2" }, TBLPhoneIncident.GetTBLPhoneIncident(con, incident.PhoneIncidentID).UserIDs);
                // The history key is found first by a raw select on D02001 and then read by its
                // own ID.
                Assert.Equal("CA1", TBLPhoneHistory.GetTBLPhoneHistory(con, CentralDB.Keys(con, "Select D02000 From D02T Where D02001 = @id", incident.PhoneIncidentID).Single()).TwilioSID);
                // The monitor row is read by the incident ID rather than by a key of its own.
                Assert.Equal(1, TBLPhoneMonitor.GetTBLPhoneMonitor(con, incident.PhoneIncidentID).RetryCount);
            }
        }
    }
}
