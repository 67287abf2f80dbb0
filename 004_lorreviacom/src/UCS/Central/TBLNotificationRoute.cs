/*
 * Maps one notification route to a row of table C31T, with static reads and instance insert,
 * update and delete that build SQL text from the record's values. Reads go through a shared reader
 * loop that builds each instance from a row with SetRecord, while a new instance gets defaults and
 * a fresh key from ClearRecord. Update and Delete guard against concurrent writers by matching the
 * stored update counter (C31903), and throw SQLNonQueryException when exactly one row is not
 * affected. The route name, the base class's fields and two flags travel together in one packed
 * Base64Extension string in column C31101, through the private Information property.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

namespace lorrevia.com.UCS.Central
{
    public class TBLNotificationRoute : TBLNotificationBase
    {
        // 専用Selectは下記とする。
        private const string c_UniqueSelect = "Select * From C31T Where C31000 = {0}";
        /// <summary>
        /// UPDLOCK holds an update lock on the matched row until the surrounding transaction ends,
        /// so the lock variants accept only a transaction owner; other lock readers and writers
        /// then wait for that transaction.
        /// </summary>
        private const string c_UniqueSelectLock = "Select * From C31T with (UPDLOCK) Where C31000 = {0}";

        // static select

        // multi
        public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // The four overloads differ only in using a plain connection or a transaction, and the
            // default or a given command timeout; the caller's text is run as given.
            return doGetTBLNotificationRoutes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLNotificationRoutes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            return doGetTBLNotificationRoutes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLNotificationRoute[] GetTBLNotificationRoutes(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLNotificationRoutes(TBLBaseOwner.GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads every row into a new instance in reader order; a query matching nothing returns an
        /// empty array, not null.
        /// </summary>
        private static TBLNotificationRoute[] doGetTBLNotificationRoutes(SqlCommand incmd)
        {
            List<TBLNotificationRoute> tblRecords = new List<TBLNotificationRoute>();

            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    TBLNotificationRoute tblRecord = new TBLNotificationRoute(reader);
                    tblRecords.Add(tblRecord);
                }
            } // using (SqlDataReader reader = incmd.ExecuteReader())

            return tblRecords.ToArray();
        }


        // unique
        public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
        {
            return doGetTBLNotificationRoute(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
        }
        public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNotificationRoute(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNotificationRoute(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLNotificationRoute GetTBLNotificationRoute(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNotificationRoute(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelect, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }

        // Lock
        public static TBLNotificationRoute GetTBLNotificationRouteWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
        {
            return doGetTBLNotificationRoute(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
        }
        public static TBLNotificationRoute GetTBLNotificationRouteWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
        {
            return doGetTBLNotificationRoute(TBLBaseOwner.GetSQLCommand(String.Format(c_UniqueSelectLock, DBTableSQLBase.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
        }


        /// <summary>
        /// Returns null when the key matches no row; if several rows came back, only the first is
        /// used.
        /// </summary>
        private static TBLNotificationRoute doGetTBLNotificationRoute(SqlCommand incmd)
        {
            using (SqlDataReader reader = incmd.ExecuteReader())
            {
                // The HasRows check lets an empty result return null before any Read call.
                if (reader.HasRows == false) { return null; }
                if (reader.Read() == false) { return null; }

                return new TBLNotificationRoute(reader);
            }
        }


        // public insert/update/delete -----------------------------------

        // insert
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Uses the shared default timeout from TBLBaseOwner.
            this.Insert(inUCSDBTransactionOwner, TBLBaseOwner.CommandTimeout);
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand cmd
                = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery();

                if (upCount != 1)
                {
                    throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
                }
            }
        }

        /// <summary>
        /// Both time stamps are set to the same current UTC time before the text is built, so the
        /// inserted row has matching create and update times; UpdateCount goes in as held, 0 for a
        /// record made by the parameterless constructor.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = global::lorrevia.com.Bridge.Common.UTCDateTime.NowDateTime;
            // Copies the DateTime value into the existing UpdateTime object rather than pointing
            // UpdateTime at the CreateTime instance.
            UpdateTime.DateTime = CreateTime.DateTime;

            return
                "insert into C31T" +
                " (" +
                     "C31000" +
                     ",C31001" +
                     ",C31002" +
                     ",C31003" +
                     ",C31101" +
                     ",C31201" +
                     ",C31202" +
                     ",C31801" +
                     ",C31802" +
                     ",C31803" +
                     ",C31851" +
                     ",C31901" +
                     ",C31902" +
                     ",C31903" +
                ") values (" +
                   DBTableSQLBase.SetDBString(NotificationRouteID) +
                   "," + DBTableSQLBase.SetDBString(NotificationRouteCD) +
                   "," + DBTableSQLBase.SetDBBoolString(IsEnable) +
                   "," + DBTableSQLBase.SetDBInt(SequenceNumber) +
                   "," + DBTableSQLBase.SetDBString(Information) +
                   "," + DBTableSQLBase.SetDBString(MailNotificationID) +
                   "," + DBTableSQLBase.SetDBString(PhoneNotificationID) +
                   "," + DBTableSQLBase.SetDBBoolString(UseServiceEndTime) +
                   "," + DBTableSQLBase.SetDBUTCDateTime(ServiceStartTime) +
                   "," + DBTableSQLBase.SetDBUTCDateTime(ServiceEndTime) +
                   "," + DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) +
                   "," + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
                   "," + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
                   "," + DBTableSQLBase.SetDBInt(UpdateCount) +
                ")";
        }


        // update
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // UpdateCount is read here, before UpdateSQL increments it, so the WHERE clause
            // matches the counter this instance was loaded with.
            this.Update(inUCSDBTransactionOwner, UpdateCount, TBLBaseOwner.CommandTimeout);
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            this.Update(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }
        /// <summary>
        /// Optimistic concurrency: for a record read with UpdateCount 3, the SQL sets C31903 to 4
        /// only where C31903 is still 3. If another writer already raised it, no row matches, the
        /// counter and time are put back to 3 and the old time, and the exception is thrown, so the
        /// caller can reload and retry.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int upCount = UpdateCount;
            // Holds the old update time in a separate instance, so the in-memory values can be put
            // back if the statement fails.
            UTCDateTime utcTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int rStatus = cmd.ExecuteNonQuery();
                    // Zero rows means a counter mismatch or a missing row; the local restore here
                    // is repeated by the catch below, which also covers exceptions thrown by the
                    // command itself.
                    if (rStatus != 1)
                    {
                        this.UpdateCount = upCount;
                        UpdateTime = utcTime;
                        throw new SQLNonQueryException("Update Error : UpCount=" + rStatus.ToString());
                    }

                } // using (SqlCommand cmd
            }
            catch
            {
                this.UpdateCount = upCount;
                UpdateTime = utcTime;
                throw;
            }
        }

        /// <summary>
        /// Changes this instance's UpdateCount and UpdateTime as a side effect, so it must only be
        /// called from Update, which restores both on failure. inUpCount is the expected stored
        /// counter, not the new one.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            UpdateCount += 1;
            UpdateTime = global::lorrevia.com.Bridge.Common.UTCDateTime.NowDateTime;

            return "UPDATE C31T" +
                " SET" +
                   " C31001=" + DBTableSQLBase.SetDBString(NotificationRouteCD) +
                   ",C31002=" + DBTableSQLBase.SetDBBoolString(IsEnable) +
                   ",C31003=" + DBTableSQLBase.SetDBInt(SequenceNumber) +
                   ",C31101=" + DBTableSQLBase.SetDBString(Information) +
                   ",C31201=" + DBTableSQLBase.SetDBString(MailNotificationID) +
                   ",C31202=" + DBTableSQLBase.SetDBString(PhoneNotificationID) +
                   ",C31801=" + DBTableSQLBase.SetDBBoolString(UseServiceEndTime) +
                   ",C31802=" + DBTableSQLBase.SetDBUTCDateTime(ServiceStartTime) +
                   ",C31803=" + DBTableSQLBase.SetDBUTCDateTime(ServiceEndTime) +
                   ",C31851=" + DBTableSQLBase.SetDBBase64ExtensionString_Null(SelectTag_DBString) +
                   ",C31901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime) +
                   ",C31902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) +
                   ",C31903=" + DBTableSQLBase.SetDBInt(UpdateCount) +
                " WHERE C31000 = " + DBTableSQLBase.SetDBString(NotificationRouteID) +
                " and   C31903 = " + DBTableSQLBase.SetDBInt(inUpCount) +
                "";
        }


        // delete
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            this.Delete(inUCSDBTransactionOwner, UpdateCount, TBLBaseOwner.CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            this.Delete(inUCSDBTransactionOwner, inUpCount, TBLBaseOwner.CommandTimeout);
        }
        /// <summary>
        /// Deletes only when both the key and the given counter match the stored row, with the same
        /// concurrency rule as Update; the instance's own values are not changed.
        /// </summary>
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand cmd
                    = TBLBaseOwner.GetSQLCommand("Delete from C31T"
                                              + " WHERE C31000 = " + DBTableSQLBase.SetDBString(NotificationRouteID)
                                              + " and C31903 = " + DBTableSQLBase.SetDBInt(inUpCount)
                                              , inUCSDBTransactionOwner, inCommandTimeout))
            {
                int upCount = cmd.ExecuteNonQuery();

                if (upCount != 1)
                {
                    throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
                }
            } // using (SqlCommand cmd
        }

        // record control

        public TBLNotificationRoute()
        {
            // A new record gets a new GUID key and default values, ready for Insert.
            ClearRecord();
        }

        // read.
        public TBLNotificationRoute(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// Information is not assigned here, so NotificationRouteName is set directly, and
        /// RouteContinue and other members not listed keep their type defaults. CreateTime and
        /// UpdateTime start at InitialDateTime until Insert stamps them.
        /// </summary>
        private void ClearRecord()
        {
            NotificationRouteID = GUID.GetGUID();
            NotificationRouteCD = string.Empty;
            IsEnable = true;
            SequenceNumber = 1;
            MailNotificationID = string.Empty;
            PhoneNotificationID = string.Empty;
            NotificationRouteName = string.Empty;
            SelectTag_DBString = null;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
        }

        /// <summary>
        /// Assigning Information at C31101 runs its setter, which fills NotificationRouteName, the
        /// base class's values and the two flags from the packed string.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            NotificationRouteID = DBSQLControl.GetDBString(inSqlReader["C31000"]);
            NotificationRouteCD = DBSQLControl.GetDBString(inSqlReader["C31001"]);
            IsEnable = DBSQLControl.GetDBBoolString(inSqlReader["C31002"]);
            SequenceNumber = DBSQLControl.GetDBInt(inSqlReader["C31003"]);
            Information = DBSQLControl.GetDBString(inSqlReader["C31101"]);
            MailNotificationID = DBSQLControl.GetDBString(inSqlReader["C31201"]);
            PhoneNotificationID = DBSQLControl.GetDBString(inSqlReader["C31202"]);
            UseServiceEndTime = DBSQLControl.GetDBBoolString(inSqlReader["C31801"]);
            ServiceStartTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C31802"]);
            ServiceEndTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C31803"]);
            // A null or unreadable column value is passed as the null default to the reader
            // helper, matching the _Null writer used for inserts and updates.
            SelectTag_DBString = DBSQLControl.GetDBBase64ExtensionString_Null(inSqlReader["C31851"], null);
            CreateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C31901"]);
            UpdateTime = DBSQLControl.GetDBUTCDateTime(inSqlReader["C31902"]);
            UpdateCount = DBSQLControl.GetDBInt(inSqlReader["C31903"]);
        }

        // Public property

        public static string DefaultID { get { return "53EFA7478BE745B28D63F3BEDB83D7AC"; } }
        /// <summary>
        /// The default route uses a fixed key, code and name, so every caller refers to the same
        /// row.
        /// </summary>
        public static string DefaultCD { get { return "_DEFAULT"; } }
        public static string DefaultName { get { return "Default Notification Route"; } }
        /// <summary>
        /// Changes only the key, code and name; all other values on the instance stay as they were.
        /// </summary>
        public void SetDefault()
        {
            NotificationRouteID = DefaultID;
            NotificationRouteCD = DefaultCD;
            NotificationRouteName = DefaultName;
        }

        /// <summary>
        /// The key is set only by ClearRecord, SetRecord and SetDefault, and it is the WHERE key
        /// for Update and Delete.
        /// </summary>
        public string NotificationRouteID { get; private set; }
        public string NotificationRouteCD { get; set; }
        public bool IsEnable { get; set; }
        public int SequenceNumber { get; set; }
        public string MailNotificationID { get; set; }
        public string PhoneNotificationID { get; set; }

        /// <summary>
        /// CreateTime, UpdateTime and UpdateCount are written only by this class; UpdateCount is
        /// the concurrency token passed to Update and Delete.
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        public int UpdateCount { get; private set; }

        /// <summary>
        /// Packs values into a 35-slot BSTRX: slot 0 is the route name, base.SetToBSTRX fills its
        /// own slots, and slots 33 and 34 hold the two flags as bool.ToString text such as "True".
        /// </summary>
        private string Information
        {
            get
            {
                BSTRX bstr = new BSTRX(35);
                bstr[0] = NotificationRouteName;
                base.SetToBSTRX(bstr);
                bstr[33] = RouteContinue.ToString();
                bstr[34] = BodySlimText.ToString();
                // The packed string is what goes to column C31101 on insert and update.
                return bstr.Base64Extension;
            }
            set
            {
                // A stored value with 33 or fewer items leaves RouteContinue false, and one with
                // 34 or fewer leaves BodySlimText false. Text in those slots that is not a boolean
                // makes bool.Parse throw, which stops the record from loading.
                BSTRX bstr = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
                NotificationRouteName = bstr[0];
                base.GetFromBSTRX(bstr);
                if (bstr.Items.Length > 33) { RouteContinue = bool.Parse(bstr[33]); } else { RouteContinue = false; }
                if (bstr.Items.Length > 34) { BodySlimText = bool.Parse(bstr[34]); } else { BodySlimText = false; }
            }
        }
        /// <summary>
        /// NotificationRouteName has no column of its own; it is stored in slot 0 of Information.
        /// </summary>
        public string NotificationRouteName { get; set; }
        /// <summary>
        /// RouteContinue is stored in slot 33 of Information and defaults to false when that slot
        /// is absent.
        /// </summary>
        public bool RouteContinue { get; set; }

    }
}
