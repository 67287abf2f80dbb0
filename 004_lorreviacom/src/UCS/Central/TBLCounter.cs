/*
 * Maps rows of table J98T, keyed by year, month and day strings, to TBLCounter objects that hold
 * per-day counters, and writes them back. Static readers build a command through the base class's
 * GetSQLCommand on a connection or transaction owner, then create one object per row with
 * SetRecord. GetDailyCounts folds a month's rows into per-day buckets of a DailyCounts, and
 * GetTBLCounters_WithTotal puts an in-memory total row in front of the month's rows. Instances use
 * UpdateCount as a row version: Update and Delete match it in their WHERE clause and require
 * exactly one affected row, so a row that another writer has changed makes them throw.
 * GetTBLCounterWithLock reads a row under an update lock inside a transaction, ahead of such a
 * change.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System.Data.SqlClient;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// One J98T row: the key strings Year, Month and Day, eighteen int counters, creation and
    /// update times, and UpdateCount, which serves as an optimistic-concurrency version.
    /// </summary>
    public class TBLCounter : TBLBaseOwner
    {
        private const string c_Select_WithTotal     ="Select * From J98T Where J98000 = @J98000 and J98001 = @J98001 order by J98002";
        /// <summary>
        /// Full-key lookup; the three key columns identify a single day row.
        /// </summary>
        private const string c_UniqueSelect         = "Select * From J98T Where J98000 = @J98000 and J98001 = @J98001 and J98002 = @J98002";
        /// <summary>
        /// Same lookup with UPDLOCK: SQL Server holds an update lock on the row until the
        /// surrounding transaction ends, so a second transaction that reads the same row this way
        /// waits instead of reading it at the same moment.
        /// </summary>
        private const string c_UniqueSelectLock     = "Select * From J98T with (UPDLOCK) Where J98000 = @J98000 and J98001 = @J98001 and J98002 = @J98002";
        /// <summary>
        /// Deletes only while the stored J98903 still equals the count passed in; a mismatch
        /// removes zero rows, and Delete then throws.
        /// </summary>
        private const string c_Delete               = "Delete From J98T Where J98000 = @J98000 and J98001 = @J98001 and J98002 = @J98002 and J98903 = @J98903";

        /// <summary>
        /// Returns per-day totals for one month, read through the connection owner and summed by
        /// doGetDailyCounters.
        /// </summary>
        public static DailyCounts GetDailyCounts(int inYYYY, int inMM, UCSDBConnectOwner  inUCSDBConnectOwner)
        {
            // Year and month go into the text as ints through DBControl.SetDBInt instead of as
            // parameters; no ORDER BY is needed because each row is added into the slot for its
            // own day.
            string aSelect = string.Format("Select * From J98T Where J98000 = {0} and J98001 = {1}", DBControl.SetDBInt(inYYYY), DBControl.SetDBInt(inMM));

            TBLCounter[] aTBLCounters = GetTBLCounters(aSelect, inUCSDBConnectOwner);

            return doGetDailyCounters(inYYYY, inMM, aTBLCounters);
        }
        /// <summary>
        /// Builds an empty DailyCounts for the month and adds each row's counters into the slot for
        /// that row's day, so two rows with the same day add up rather than overwrite each other.
        /// </summary>
        private static DailyCounts doGetDailyCounters(int inYYYY, int inMM, TBLCounter[] inTBLCounters)
        {
            DailyCounts rDailyCounts = new DailyCounts(inYYYY, inMM);

            foreach (TBLCounter aTBLCounter in inTBLCounters)
            {
                // Day is stored as a string, so "07" parses to 7 and fills index 6; a day that
                // does not parse, or that falls outside 1 up to the length of Counts, throws.
                int aDay = int.Parse(aTBLCounter.Day);

                rDailyCounts.Resource.Counts[aDay - 1] += aTBLCounter.ResourceDataCount;
                rDailyCounts.Process_Service.Counts[aDay - 1] += aTBLCounter.ProcessDataCount;
                rDailyCounts.Log.Counts[aDay - 1] += aTBLCounter.LogDataCount;
                rDailyCounts.SendCommand.Counts[aDay - 1] += aTBLCounter.MessageDataCount;
                rDailyCounts.Custom0.Counts[aDay - 1] += aTBLCounter.Custom0DataCount;
                rDailyCounts.Custom1.Counts[aDay - 1] += aTBLCounter.Custom1DataCount;
                // Bucket names differ from counter names here: ExternalDataCount feeds
                // EndpointWatch and APIDataCount feeds APIWatch, while OperationDataCount is not
                // added to any bucket.
                rDailyCounts.EndpointWatch.Counts[aDay - 1] += aTBLCounter.ExternalDataCount;
                rDailyCounts.APIWatch.Counts[aDay - 1] += aTBLCounter.APIDataCount;
                // InsertC01TCount is counted as Notification.
                rDailyCounts.Notification.Counts[aDay - 1] += aTBLCounter.InsertC01TCount;
                rDailyCounts.SendMail.Counts[aDay - 1] += aTBLCounter.SendMailCount;
                rDailyCounts.WebHook.Counts[aDay - 1] += aTBLCounter.WebHookCount;
                rDailyCounts.CallPhone_Japan.Counts[aDay - 1] += aTBLCounter.CallPhoneCount_Japan;
                rDailyCounts.CallPhone_Other.Counts[aDay - 1] += aTBLCounter.CallPhoneCount_OtherCountries;

                rDailyCounts.CallPhone_Request_Automatic.Counts[aDay - 1] += aTBLCounter.CallPhoneCount_Request_Automatic;
                rDailyCounts.CallPhone_Request_Manual.Counts[aDay - 1] += aTBLCounter.CallPhoneCount_Request_Manual;
                rDailyCounts.CallPhone_Request_NumberCheck.Counts[aDay - 1] += aTBLCounter.CallPhoneCount_Request_NumberCheck;

                rDailyCounts.AccessAPI.Counts[aDay - 1] += aTBLCounter.AccessAPICount;
            }

            return rDailyCounts;
        }

        /// <summary>
        /// Binds the three key parameters, sending DBNull for a null argument, and returns the same
        /// command so the call can wrap GetSQLCommand inline.
        /// </summary>
        private static SqlCommand SetKeyParameters(SqlCommand incmd, string inYear, string inMonth, string inDay)
        {
            incmd.Parameters.AddWithValue("@J98000", (object)inYear ?? System.DBNull.Value);
            incmd.Parameters.AddWithValue("@J98001", (object)inMonth ?? System.DBNull.Value);
            incmd.Parameters.AddWithValue("@J98002", (object)inDay ?? System.DBNull.Value);

            return incmd;
        }


        //Select
        public static TBLCounter[] GetTBLCounters(string inSelect, UCSDBConnectOwner  inUCSDBConnectOwner)
        {
            // Runs the caller's complete SQL text unchanged; the select must return J98T columns,
            // because SetRecord reads each one by name.
            return doGetTBLCounters(GetSQLCommand(inSelect, inUCSDBConnectOwner));
        }
        public static TBLCounter[] GetTBLCounters(string inSelect, UCSDBConnectOwner  inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLCounters(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
        }
        public static TBLCounter[] GetTBLCounters(string inSelect, UCSDBTransactionOwner  inUCSDBTransactionOwner)
        {
            return doGetTBLCounters(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
        }
        public static TBLCounter[] GetTBLCounters(string inSelect, UCSDBTransactionOwner  inUCSDBTransactionOwner, int inCommandTimeout)
        {
            return doGetTBLCounters(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
        }

        /// <summary>
        /// Reads every row into a new TBLCounter; no rows gives an empty array, not null, and the
        /// reader is disposed when the loop ends.
        /// </summary>
        private static TBLCounter[] doGetTBLCounters(SqlCommand incmd)
        {
            System.Collections.Generic.List<TBLCounter> aCounters = new System.Collections.Generic.List<TBLCounter>();

            using (SqlDataReader aDataReader = incmd.ExecuteReader())
            {
                while (aDataReader.Read())
                {
                    TBLCounter rTBLCounter = new TBLCounter(aDataReader);
                    aCounters.Add(rTBLCounter);
                }
            }

            return aCounters.ToArray();
        }
        /// <summary>
        /// Returns the month's rows with a total row in front, where index 0 always holds the sums.
        /// </summary>
        public static TBLCounter[] GetTBLCounters_WithTotal(string inYear, string inMonth, UCSDBConnectOwner inUCSDBConnectOwner)
        {
            return doGetTBLCounters_WithTotal(inYear, inMonth, SetKeyParameters(GetSQLCommand(c_Select_WithTotal, inUCSDBConnectOwner), inYear, inMonth, null));
        }
        public static TBLCounter[] GetTBLCounters_WithTotal(string inYear, string inMonth, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            return doGetTBLCounters_WithTotal(inYear, inMonth, SetKeyParameters(GetSQLCommand(c_Select_WithTotal, inUCSDBConnectOwner, inCommandTimeout), inYear, inMonth, null)); 
        }
        /// <summary>
        /// The total row lives only in memory, with Day "00", zero timestamps and UpdateCount 0.
        /// </summary>
        private static TBLCounter[] doGetTBLCounters_WithTotal(string inYear, string inMonth, SqlCommand incmd)
        {
            System.Collections.Generic.List<TBLCounter> aCounters = new System.Collections.Generic.List<TBLCounter>();

            // Example: day 01 with ResourceDataCount 3 and day 02 with 5 give the array [00:8,
            // 01:3, 02:5].
            TBLCounter aTotalTBLCounter = new TBLCounter(inYear, inMonth, "00");

            aCounters.Add(aTotalTBLCounter);

            using (SqlDataReader aDataReader = incmd.ExecuteReader())
            {
                while (aDataReader.Read())
                {
                    TBLCounter rTBLCounter = new TBLCounter(aDataReader);

                    aCounters.Add(rTBLCounter);

                    // AddRecord adds only the counters, so the total keeps its own key and version
                    // fields.
                    aTotalTBLCounter.AddRecord(rTBLCounter);
                }
            }

            return aCounters.ToArray();
        }

        /// <summary>
        /// Fetches one day row by its full key, or returns null if it does not exist.
        /// </summary>
        public static TBLCounter GetTBLCounter(UCSDBConnectOwner inUCSDBConnectOwner, string inYear, string inMonth, string inDay)
        {
            return doGetTBLCounter(SetKeyParameters(GetSQLCommand(c_UniqueSelect, inUCSDBConnectOwner), inYear, inMonth, inDay));
        }
        public static TBLCounter GetTBLCounter(UCSDBConnectOwner inUCSDBConnectOwner, string inYear, string inMonth, string inDay, int inCommandTimeout)
        {
            return doGetTBLCounter(SetKeyParameters(GetSQLCommand(c_UniqueSelect, inUCSDBConnectOwner, inCommandTimeout), inYear, inMonth, inDay));
        }
        public static TBLCounter GetTBLCounter(UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay)
        {
            return doGetTBLCounter(SetKeyParameters(GetSQLCommand(c_UniqueSelect, inUCSDBTransactionOwner), inYear, inMonth, inDay));
        }
        public static TBLCounter GetTBLCounter(UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay, int inCommandTimeout)
        {
            return doGetTBLCounter(SetKeyParameters(GetSQLCommand(c_UniqueSelect, inUCSDBTransactionOwner, inCommandTimeout), inYear, inMonth, inDay));
        }

        /// <summary>
        /// Only transaction overloads exist because the update lock lasts until that transaction
        /// commits or rolls back; reading, changing and then calling Update inside the same
        /// transaction keeps other lockers out in between.
        /// </summary>
        public static TBLCounter GetTBLCounterWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay)
        {
            return doGetTBLCounter(SetKeyParameters(GetSQLCommand(c_UniqueSelectLock, inUCSDBTransactionOwner), inYear, inMonth, inDay));
        }
        public static TBLCounter GetTBLCounterWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inYear, string inMonth, string inDay, int inCommandTimeout)
        {
            return doGetTBLCounter(SetKeyParameters(GetSQLCommand(c_UniqueSelectLock, inUCSDBTransactionOwner, inCommandTimeout), inYear, inMonth, inDay));
        }

        /// <summary>
        /// Returns the first row or null; the key is unique, so any later rows are not read.
        /// </summary>
        private static TBLCounter doGetTBLCounter(SqlCommand incmd)
        {
            using (SqlDataReader aDataReader = incmd.ExecuteReader())
            {
                // An empty result returns null before Read is attempted.
                if (aDataReader.HasRows == false)
                    return null;

                if (aDataReader.Read() == false)
                    return null;

                // The TBLCounter is built while the reader is still open; the using block disposes
                // the reader after that.
                return new TBLCounter(aDataReader);
            }
        }

        /// <summary>
        /// Hands the open reader to the caller, who owns it and must dispose it; unlike the other
        /// readers, rows are not converted to TBLCounter here.
        /// </summary>
        public static SqlDataReader GetDataReader( UCSDBConnectOwner inUCSDBConnectOwner, string inSelect)
        {
            SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBConnectOwner);

            return aSqlCommand.ExecuteReader();
        }
        public static SqlDataReader GetDataReader( UCSDBConnectOwner inUCSDBConnectOwner, string inSelect, int inCommandTimeout)
        {
            SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout);

            return aSqlCommand.ExecuteReader();
        }


        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect)
        {
            SqlCommand aSqlCommand = GetSQLCommand( inSelect, inUCSDBTransactionOwner);

            return aSqlCommand.ExecuteReader();
        }
        public static SqlDataReader GetDataReader(UCSDBTransactionOwner inUCSDBTransactionOwner, string inSelect, int inCommandTimeout)
        {
            SqlCommand aSqlCommand = GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout);

            return aSqlCommand.ExecuteReader();
        }


        //Insert
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Uses the base class's CommandTimeout.
            Insert(inUCSDBConnectOwner, CommandTimeout);
        }
        public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
        {
            // InsertSQL runs while the command is built and stamps CreateTime and UpdateTime on
            // this object at that moment.
            using (SqlCommand aSqlCommand = GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
            {
                int aUpCount = aSqlCommand.ExecuteNonQuery();

                // Anything other than one inserted row is reported as SQLNonQueryException, with
                // the count in the message.
                if (aUpCount == 1)
                    return;

                throw new Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + aUpCount.ToString());
            }
        }

        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Insert(inUCSDBTransactionOwner, CommandTimeout);
        }
        public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
        {
            using (SqlCommand aSqlCommand = GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
            {
                int aUpCount = aSqlCommand.ExecuteNonQuery();

                if (aUpCount == 1)
                    return;

                throw new Bridge.DB.SQLNonQueryException("Insert Error : UpCount=" + aUpCount.ToString());
            }
        }


        //Update
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            // inUpCount is the version expected in the database; the object's own UpdateCount is
            // raised by one in the statement it sends.
            Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // Keeps the version and the update time so the object can be put back if the update
            // fails.
            int aCurUpdateCount = UpdateCount;
            // A new UTCDateTime holds the snapshot, so a later change to UpdateTime cannot alter
            // it.
            UTCDateTime aCurUpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                // UpdateSQL is called inside the try, so the catch also reverses its increment
                // when the command cannot be built or run.
                using (SqlCommand aSqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
                {
                    int aUpCount = aSqlCommand.ExecuteNonQuery();

                    // Zero rows means the row was deleted or its version moved on; the object is
                    // restored before the throw so it still matches what it held before the call.
                    if (aUpCount != 1)
                    {
                        UpdateCount = aCurUpdateCount;
                        UpdateTime = aCurUpdateTime;

                        throw new Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + aUpCount.ToString());
                    }
                }
            }
            catch
            {
                // Any other failure, such as a timeout or a SQL error, also restores the version
                // and the update time before rethrowing.
                UpdateCount = aCurUpdateCount;
                UpdateTime = aCurUpdateTime;
                throw;
            }
        }
        /// <summary>
        /// Passes the object's current UpdateCount, so the update succeeds only if the row has not
        /// changed since it was read or last written through this object.
        /// </summary>
        public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            Update(inUCSDBConnectOwner, UpdateCount);
        }

        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        /// <summary>
        /// Same steps as the connection overload, run inside the caller's transaction; the caller
        /// decides whether the change commits.
        /// </summary>
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            int aCurUpdateCount = UpdateCount;
            UTCDateTime aCurUpdateTime = new UTCDateTime(UpdateTime.DateTime);

            try
            {
                using (SqlCommand aSqlCommand = GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
                {
                    int aUpCount = aSqlCommand.ExecuteNonQuery();

                    if (aUpCount != 1)
                    {
                        UpdateCount = aCurUpdateCount;
                        UpdateTime = aCurUpdateTime;

                        throw new Bridge.DB.SQLNonQueryException("Update Error : UpCount=" + aUpCount.ToString());
                    }
                }
            }
            catch
            {
                UpdateCount = aCurUpdateCount;
                UpdateTime = aCurUpdateTime;
                throw;
            }
        }
        public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            // Passes the object's current UpdateCount as the expected version, with the default
            // timeout.
            Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
        }

        //Delete
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
        {
            Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
        {
            // The key comes from this object, and Year, Month and Day cannot be changed after
            // construction.
            using (SqlCommand aSqlCommand = SetKeyParameters(GetSQLCommand(c_Delete, inUCSDBConnectOwner, inCommandTimeout), this.Year, this.Month, this.Day))
            {
                // Version guard: a row that has been updated since it was read is not deleted, and
                // this call throws.
                aSqlCommand.Parameters.AddWithValue("@J98903", inUpCount);

                int aUpCount = aSqlCommand.ExecuteNonQuery();

                if (aUpCount == 1)
                    return;

                throw new Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + aUpCount.ToString());
            }
        }
        public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
        {
            // Passes the object's current UpdateCount as the expected version.
            Delete(inUCSDBConnectOwner, UpdateCount);
        }

        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
        {
            Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
        {
            using (SqlCommand aSqlCommand = SetKeyParameters(GetSQLCommand(c_Delete, inUCSDBTransactionOwner, inCommandTimeout), this.Year, this.Month, this.Day))
            {
                aSqlCommand.Parameters.AddWithValue("@J98903", inUpCount);

                int aUpCount = aSqlCommand.ExecuteNonQuery();

                if (aUpCount == 1)
                    return;

                throw new Bridge.DB.SQLNonQueryException("Delete Error : UpCount=" + aUpCount.ToString());
            }
        }
        public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
        {
            Delete(inUCSDBTransactionOwner, UpdateCount);
        }

        //Instance


        public string  Year { get; private set; }
        /// <summary>
        /// Year, Month and Day are the key columns J98000, J98001 and J98002, kept as strings, so
        /// the day compares as text such as "07".
        /// </summary>
        public string  Month { get; private set; }
        public string  Day { get; private set; }

        /// <summary>
        /// The counters map to columns J98100 through J98208 as listed in SetRecord; callers set
        /// them freely before Insert or Update.
        /// </summary>
        public int ResourceDataCount { get; set; }
        public int ProcessDataCount { get; set; }
        public int LogDataCount { get; set; }
        public int ExternalDataCount { get; set; }
        public int APIDataCount { get; set; }
        public int Custom0DataCount { get; set; }
        public int Custom1DataCount { get; set; }
        public int MessageDataCount { get; set; }
        public int OperationDataCount { get; set; }
        public int InsertC01TCount { get; set; }
        public int SendMailCount { get; set; }
        public int CallPhoneCount_Japan { get; set; }
        public int CallPhoneCount_OtherCountries { get; set; }
        public int CallPhoneCount_Request_Automatic { get; set; }
        public int CallPhoneCount_Request_Manual { get; set; }
        public int CallPhoneCount_Request_NumberCheck { get; set; }
        public int AccessAPICount { get; set; }
        public int WebHookCount { get; set; }
        /// <summary>
        /// Only InsertSQL, UpdateSQL, ClearRecord and SetRecord set the timestamps and the version.
        /// </summary>
        public UTCDateTime CreateTime { get; private set; }
        public UTCDateTime UpdateTime { get; private set; }
        /// <summary>
        /// J98903: starts at 0 on insert and goes up by one with each successful Update through
        /// this class.
        /// </summary>
        public int UpdateCount { get; private set; }

        /// <summary>
        /// New, unsaved row with all counters at zero, ready for Insert.
        /// </summary>
        public TBLCounter(string inYear, string inMonth, string inDay)
        {
            ClearRecord(inYear, inMonth, inDay);
        }
        /// <summary>
        /// Copies the reader's current row; the caller must have moved the reader onto a row
        /// already.
        /// </summary>
        public TBLCounter(SqlDataReader inSqlReader)
        {
            SetRecord(inSqlReader);
        }

        /// <summary>
        /// Builds a literal INSERT from the current values, with each value formatted by
        /// DBTableSQLBase.
        /// </summary>
        private string InsertSQL()
        {
            CreateTime = UTCDateTime.NowDateTime;
            // Gives the update column the same moment as the creation column; this changes the
            // object UpdateTime already points to rather than replacing it.
            UpdateTime.DateTime = CreateTime.DateTime;

            // The value order must follow the column list; J98108, J98109 and J98209 are always
            // written as 0 and are never read back or updated by this class.
            return "insert into J98T (J98000,J98001,J98002,J98100,J98101,J98102,J98103,J98104,J98105,J98106,J98107,J98108,J98109,J98199,J98200,J98201,J98202,J98203,J98204,J98205,J98206,J98207,J98208,J98209,J98901,J98902,J98903) values (" +
                DBTableSQLBase.SetDBString(Year) + "," +
                DBTableSQLBase.SetDBString(Month) + "," +
                DBTableSQLBase.SetDBString(Day) + "," +
                DBTableSQLBase.SetDBInt(ResourceDataCount) + "," +
                DBTableSQLBase.SetDBInt(ProcessDataCount) + "," +
                DBTableSQLBase.SetDBInt(LogDataCount) + "," +
                DBTableSQLBase.SetDBInt(ExternalDataCount) + "," +
                DBTableSQLBase.SetDBInt(APIDataCount) + "," +
                DBTableSQLBase.SetDBInt(Custom0DataCount) + "," +
                DBTableSQLBase.SetDBInt(MessageDataCount) + "," +
                DBTableSQLBase.SetDBInt(Custom1DataCount) + "," +
                DBTableSQLBase.SetDBInt(0) + "," +
                DBTableSQLBase.SetDBInt(0) + "," +
                DBTableSQLBase.SetDBInt(OperationDataCount) + "," +
                DBTableSQLBase.SetDBInt(InsertC01TCount) + "," +
                DBTableSQLBase.SetDBInt(SendMailCount) + "," +
                DBTableSQLBase.SetDBInt(CallPhoneCount_Japan) + "," +
                DBTableSQLBase.SetDBInt(CallPhoneCount_OtherCountries) + "," +

                DBTableSQLBase.SetDBInt(CallPhoneCount_Request_Automatic) + "," +
                DBTableSQLBase.SetDBInt(AccessAPICount) + "," +
                DBTableSQLBase.SetDBInt(WebHookCount) + "," +

                DBTableSQLBase.SetDBInt(CallPhoneCount_Request_Manual) + "," +
                DBTableSQLBase.SetDBInt(CallPhoneCount_Request_NumberCheck) + "," +

                DBTableSQLBase.SetDBInt(0) + "," +

                DBTableSQLBase.SetDBUTCDateTime(CreateTime) + "," +
                DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                DBTableSQLBase.SetDBInt(UpdateCount) + ")";
        }
        /// <summary>
        /// Raises the version and stamps the time, then builds an UPDATE that matches the key and
        /// the old version inUpCount.
        /// </summary>
        private string UpdateSQL(int inUpCount)
        {
            // Example: an object read with UpdateCount 4 sends SET J98903=5 WHERE J98903=4; on
            // success the object and the row both hold 5, and if another writer already set 5, no
            // row matches and Update restores 4.
            UpdateCount += 1;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE J98T SET " +
                "J98100=" + DBTableSQLBase.SetDBInt(ResourceDataCount) + "," +
                "J98101=" + DBTableSQLBase.SetDBInt(ProcessDataCount) + "," +
                "J98102=" + DBTableSQLBase.SetDBInt(LogDataCount) + "," +
                "J98103=" + DBTableSQLBase.SetDBInt(ExternalDataCount) + "," +
                "J98104=" + DBTableSQLBase.SetDBInt(APIDataCount) + "," +
                "J98105=" + DBTableSQLBase.SetDBInt(Custom0DataCount) + "," +
                "J98106=" + DBTableSQLBase.SetDBInt(MessageDataCount) + "," +
                "J98107=" + DBTableSQLBase.SetDBInt(Custom1DataCount) + "," +
                "J98199=" + DBTableSQLBase.SetDBInt(OperationDataCount) + "," +
                "J98200=" + DBTableSQLBase.SetDBInt(InsertC01TCount) + "," +
                "J98201=" + DBTableSQLBase.SetDBInt(SendMailCount) + "," +
                "J98202=" + DBTableSQLBase.SetDBInt(CallPhoneCount_Japan) + "," +
                "J98203=" + DBTableSQLBase.SetDBInt(CallPhoneCount_OtherCountries) + "," +

                "J98204=" + DBTableSQLBase.SetDBInt(CallPhoneCount_Request_Automatic) + "," +
                "J98205=" + DBTableSQLBase.SetDBInt(AccessAPICount) + "," +
                "J98206=" + DBTableSQLBase.SetDBInt(WebHookCount) + "," +

                "J98207=" + DBTableSQLBase.SetDBInt(CallPhoneCount_Request_Manual) + "," +
                "J98208=" + DBTableSQLBase.SetDBInt(CallPhoneCount_Request_NumberCheck) + "," +

                "J98902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + "," +
                "J98903=" + DBTableSQLBase.SetDBInt(UpdateCount) +

                " WHERE J98000 = " + DBTableSQLBase.SetDBString(Year) +
                " and   J98001 = " + DBTableSQLBase.SetDBString(Month) +
                " and   J98002 = " + DBTableSQLBase.SetDBString(Day) +
                " and   J98903 = " + DBTableSQLBase.SetDBInt(inUpCount);
        }

        /// <summary>
        /// Resets every field for a fresh row under the given key.
        /// </summary>
        private void ClearRecord(string inYear, string inMonth, string inDay)
        {
            this.Year               = inYear;
            this.Month              = inMonth;
            this.Day                = inDay;
            this.ResourceDataCount  = 0;
            this.ProcessDataCount   = 0;
            this.LogDataCount       = 0;
            this.ExternalDataCount  = 0;
            this.APIDataCount       = 0;
            this.Custom0DataCount   = 0;
            this.Custom1DataCount   = 0;
            this.MessageDataCount   = 0;
            this.OperationDataCount = 0;
            this.InsertC01TCount    = 0;
            this.SendMailCount      = 0;
            this.CallPhoneCount_Japan = 0;
            this.CallPhoneCount_OtherCountries = 0;
            this.CallPhoneCount_Request_Automatic = 0;
            this.CallPhoneCount_Request_Manual    = 0;
            this.CallPhoneCount_Request_NumberCheck = 0;
            this.AccessAPICount     = 0;
            this.WebHookCount       = 0;
            // InitialDateTime marks times that have never been saved; InsertSQL replaces them.
            this.CreateTime         = UTCDateTime.InitialDateTime;
            this.UpdateTime         = UTCDateTime.InitialDateTime;
            this.UpdateCount        = 0;
        }

        /// <summary>
        /// Adds each of the eighteen counters from the other row into this one; the key, timestamps
        /// and UpdateCount stay as they are.
        /// </summary>
        public void AddRecord(TBLCounter inTBLCounter)
        {
            this.ResourceDataCount  += inTBLCounter.ResourceDataCount;
            this.ProcessDataCount   += inTBLCounter.ProcessDataCount;
            this.LogDataCount       += inTBLCounter.LogDataCount;
            this.ExternalDataCount  += inTBLCounter.ExternalDataCount;
            this.APIDataCount       += inTBLCounter.APIDataCount;
            this.Custom0DataCount   += inTBLCounter.Custom0DataCount;
            this.MessageDataCount   += inTBLCounter.MessageDataCount;
            this.Custom1DataCount   += inTBLCounter.Custom1DataCount;
            this.OperationDataCount += inTBLCounter.OperationDataCount;
            this.InsertC01TCount    += inTBLCounter.InsertC01TCount;
            this.SendMailCount      += inTBLCounter.SendMailCount;
            this.CallPhoneCount_Japan += inTBLCounter.CallPhoneCount_Japan;
            this.CallPhoneCount_OtherCountries += inTBLCounter.CallPhoneCount_OtherCountries;
            this.CallPhoneCount_Request_Automatic += inTBLCounter.CallPhoneCount_Request_Automatic;
            this.CallPhoneCount_Request_Manual    += inTBLCounter.CallPhoneCount_Request_Manual;
            this.CallPhoneCount_Request_NumberCheck += inTBLCounter.CallPhoneCount_Request_NumberCheck;
            this.AccessAPICount     += inTBLCounter.AccessAPICount;
            this.WebHookCount       += inTBLCounter.WebHookCount;
        }

        /// <summary>
        /// Reads every column by name through DBSQLControl, so a select that leaves out any of them
        /// fails here.
        /// </summary>
        private void SetRecord(SqlDataReader inSqlReader)
        {
            this.Year               = DBSQLControl.GetDBString(inSqlReader["J98000"]);
            this.Month              = DBSQLControl.GetDBString(inSqlReader["J98001"]);
            this.Day                = DBSQLControl.GetDBString(inSqlReader["J98002"]);
            this.ResourceDataCount  = DBSQLControl.GetDBInt(inSqlReader["J98100"]);
            this.ProcessDataCount   = DBSQLControl.GetDBInt(inSqlReader["J98101"]);
            this.LogDataCount       = DBSQLControl.GetDBInt(inSqlReader["J98102"]);
            this.ExternalDataCount  = DBSQLControl.GetDBInt(inSqlReader["J98103"]);
            this.APIDataCount       = DBSQLControl.GetDBInt(inSqlReader["J98104"]);
            this.Custom0DataCount   = DBSQLControl.GetDBInt(inSqlReader["J98105"]);
            this.MessageDataCount   = DBSQLControl.GetDBInt(inSqlReader["J98106"]);
            this.Custom1DataCount   = DBSQLControl.GetDBInt(inSqlReader["J98107"]);
            this.OperationDataCount = DBSQLControl.GetDBInt(inSqlReader["J98199"]);
            this.InsertC01TCount    = DBSQLControl.GetDBInt(inSqlReader["J98200"]);
            this.SendMailCount      = DBSQLControl.GetDBInt(inSqlReader["J98201"]);
            this.CallPhoneCount_Japan = DBSQLControl.GetDBInt(inSqlReader["J98202"]);
            this.CallPhoneCount_OtherCountries = DBSQLControl.GetDBInt(inSqlReader["J98203"]);
            this.CallPhoneCount_Request_Automatic = DBSQLControl.GetDBInt(inSqlReader["J98204"]);
            this.AccessAPICount = DBSQLControl.GetDBInt(inSqlReader["J98205"]);
            this.WebHookCount   = DBSQLControl.GetDBInt(inSqlReader["J98206"]);
            this.CallPhoneCount_Request_Manual = DBSQLControl.GetDBInt(inSqlReader["J98207"]);
            this.CallPhoneCount_Request_NumberCheck = DBSQLControl.GetDBInt(inSqlReader["J98208"]);

            // J98901 through J98903 hold the creation time, update time and version.
            this.CreateTime         = DBSQLControl.GetDBUTCDateTime(inSqlReader["J98901"]);
            this.UpdateTime         = DBSQLControl.GetDBUTCDateTime(inSqlReader["J98902"]);
            this.UpdateCount        = DBSQLControl.GetDBInt(inSqlReader["J98903"]);
        }
    }
}
