/*
 * Holds one row of table T02T with its timestamps and row version, and builds the INSERT, UPDATE
 * and DELETE text for it. The constructors register the five callbacks with DBTableSQL and fill
 * the fields from defaults, a reader row or an encoded string. Before any SQL text or encoding is
 * built, GetValue lets TBLHoliday write its Days array into DaysString. After any load, SetValue
 * parses that text back. UPDATE and DELETE carry the previous UpdateCount in their WHERE clause.
 * RecoverMethod rolls the stamped values back to the snapshot each builder takes first.
 */
namespace lorrevia.com.Bridge.Common
{
    using lorrevia.com.Bridge.DB;
    using System;
    using System.Runtime.CompilerServices;

    public class TBLHoliday_Base : DBTableSQL
    {
        /// <summary>
        /// Values saved by each SQL builder before it stamps new ones; RecoverMethod restores them.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;
        private string m_HolidayID;
        private string m_CalendarID;
        private string m_YYYYMM;
        /// <summary>
        /// Text form of the days; TBLHoliday's GetValue and SetValue convert between this text and
        /// its int array.
        /// </summary>
        private string m_DaysString;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Row version, starting at 0 and raised by UpdateSQL and DeleteSQL.
        /// </summary>
        private int m_UpdateCount;

        public TBLHoliday_Base()
        {
            base.SetInterface(new DBCallBackDelegate(this.InsertSQL), new DBCallBackDelegate(this.UpdateSQL), new DBCallBackDelegate(this.DeleteSQL), new ClearCallBackDelegate(this.ClearRecord), new RecoverCallBackDelegate(this.RecoverMethod));
            Clear();
        }

        /// <summary>
        /// Loads from the reader's current row after the callbacks are registered and Clear has
        /// run.
        /// </summary>
        public TBLHoliday_Base(DBReaderBase inReader) : base(inReader)
        {
            base.SetInterface(new DBCallBackDelegate(this.InsertSQL), new DBCallBackDelegate(this.UpdateSQL), new DBCallBackDelegate(this.DeleteSQL), new ClearCallBackDelegate(this.ClearRecord), new RecoverCallBackDelegate(this.RecoverMethod));
            Clear();
            SetRecord(inReader);
        }

        /// <summary>
        /// Gives the record a key from GUID.GetGUID, empty strings, InitialDateTime for both times
        /// and a count of 0. It then calls ClearValue, which TBLHoliday uses to empty its Days
        /// array.
        /// </summary>
        protected virtual void ClearRecord()
        {
            m_HolidayID = GUID.GetGUID();
            m_CalendarID = string.Empty;
            m_YYYYMM = string.Empty;
            m_DaysString = string.Empty;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            ClearValue();
        }

        /// <summary>
        /// Calls GetValue first so DaysString holds the current days. The creation time and the
        /// update time are set to the same current time after the snapshot is taken.
        /// </summary>
        protected virtual string InsertSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            // T02002 to T02004 are written as one literal, so their order must match the VALUES
            // list: CalendarID, YYYYMM, DaysString.
            return ("INSERT INTO T02T (" + "T02000" + ",T02002,T02003,T02004" + "," + "T02901" + "," + "T02902" + "," + "T02903" + ") VALUES (" + SetDBString(m_HolidayID) + "," + SetDBString(m_CalendarID) + "," + SetDBString(m_YYYYMM) + "," + SetDBString(m_DaysString) + "," + SetDBUTCDateTime(m_CreateTime) + "," + SetDBUTCDateTime(m_UpdateTime) + "," + SetDBInt(m_UpdateCount) + ")");
        }

        /// <summary>
        /// Example: a freshly loaded record with count 0 saves 0 aside, moves to 1, and emits SET
        /// ... T02903=1 WHERE T02000=key AND T02903=0. A row already moved to 1 elsewhere is not
        /// matched.
        /// </summary>
        protected virtual string UpdateSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return ("UPDATE T02T SET " + "T02002" + "=" + SetDBString(m_CalendarID) + "," + "T02003" + "=" + SetDBString(m_YYYYMM) + "," + "T02004" + "=" + SetDBString(m_DaysString) + "," + "T02901" + "=" + SetDBUTCDateTime(m_CreateTime) + "," + "T02902" + "=" + SetDBUTCDateTime(m_UpdateTime) + "," + "T02903" + "=" + SetDBInt(m_UpdateCount) + " WHERE " + "T02000" + " = " + SetDBString(m_HolidayID) + " AND " + "T02903" + " = " + SetDBInt(m_RecoverUpCount));
        }

        /// <summary>
        /// The WHERE clause uses the count from before the increment. The increment affects only
        /// this object.
        /// </summary>
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_UpdateCount++;
            return ("DELETE FROM T02T  WHERE " + "T02000" + " = " + SetDBString(m_HolidayID) + " AND " + "T02903" + " = " + SetDBInt(m_RecoverUpCount));
        }

        /// <summary>
        /// Restores the count and both times from the snapshot. The other fields keep any edits.
        /// </summary>
        protected virtual void RecoverMethod()
        {
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// Reads the columns by name and ends with SetValue, so TBLHoliday's Days is parsed from
        /// the loaded DaysString.
        /// </summary>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            m_HolidayID = inReader.GetDBString("T02000");
            m_CalendarID = inReader.GetDBString("T02002");
            m_YYYYMM = inReader.GetDBString("T02003");
            m_DaysString = inReader.GetDBString("T02004");
            m_CreateTime = inReader.GetDBUTCDateTime("T02901");
            m_UpdateTime = inReader.GetDBUTCDateTime("T02902");
            m_UpdateCount = inReader.GetDBInt("T02903");
            SetValue();
        }

        /// <summary>
        /// Empty here; TBLHoliday overrides all three hooks.
        /// </summary>
        protected virtual void SetValue()
        {
        }

        protected virtual void GetValue()
        {
        }

        protected virtual void ClearValue()
        {
        }

        /// <summary>
        /// TBLHoliday.GetTBLHoliday returns null for zero rows or more than one, so both cases
        /// throw here.
        /// </summary>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            TBLHoliday tBLHoliday = TBLHoliday.GetTBLHoliday(m_HolidayID, inConnection);
            if (tBLHoliday == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(tBLHoliday);
        }

        /// <summary>
        /// GetTBLHolidayWithLock throws UserException if inConnection has no open transaction.
        /// </summary>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            TBLHoliday tBLHoliday = TBLHoliday.GetTBLHolidayWithLock(m_HolidayID, inConnection);
            if (tBLHoliday == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(tBLHoliday);
        }

        /// <summary>
        /// Returns false, changing nothing, if the row is gone or its UpdateCount differs from this
        /// object's. Otherwise it copies the row and returns true.
        /// </summary>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLHoliday tBLHoliday = TBLHoliday.GetTBLHoliday(m_HolidayID, inConnection);
            if (tBLHoliday == null)
            {
                return false;
            }
            if (m_UpdateCount != tBLHoliday.UpdateCount)
            {
                return false;
            }
            SetRefresh(tBLHoliday);
            return true;
        }

        /// <summary>
        /// Returns false in the same cases, but still throws if inConnection is not in a
        /// transaction.
        /// </summary>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            TBLHoliday tBLHoliday = TBLHoliday.GetTBLHolidayWithLock(m_HolidayID, inConnection);
            if (tBLHoliday == null)
            {
                return false;
            }
            if (m_UpdateCount != tBLHoliday.UpdateCount)
            {
                return false;
            }
            SetRefresh(tBLHoliday);
            return true;
        }

        /// <summary>
        /// DaysString is copied before SetValue runs, so Days is rebuilt from the stored text.
        /// </summary>
        private void SetRefresh(TBLHoliday inTBLHoliday)
        {
            m_HolidayID = inTBLHoliday.HolidayID;
            m_CalendarID = inTBLHoliday.CalendarID;
            m_YYYYMM = inTBLHoliday.YYYYMM;
            m_DaysString = inTBLHoliday.DaysString;
            m_CreateTime = inTBLHoliday.CreateTime;
            m_UpdateTime = inTBLHoliday.UpdateTime;
            m_UpdateCount = inTBLHoliday.UpdateCount;
            SetValue();
        }

        /// <summary>
        /// Fills the record from a string made by EncodedObject.
        /// </summary>
        public TBLHoliday_Base(string inEncodedObject)
        {
            base.SetInterface(new DBCallBackDelegate(this.InsertSQL), new DBCallBackDelegate(this.UpdateSQL), new DBCallBackDelegate(this.DeleteSQL), new ClearCallBackDelegate(this.ClearRecord), new RecoverCallBackDelegate(this.RecoverMethod));
            Clear();
            SetRecord(inEncodedObject);
        }

        public virtual string EncodedObject
        {
            get
            {
                return GetRecord();
            }
            set
            {
                SetRecord(value);
            }
        }

        /// <summary>
        /// Flushes Days through GetValue, then packs the seven fields into BSTRX slots 0 to 6.
        /// SetRecord(string) reads the slots in the same order.
        /// </summary>
        private string GetRecord()
        {
            GetValue();
            BSTRX bstrx = new BSTRX(7);
            bstrx[0] = m_HolidayID;
            bstrx[1] = m_CalendarID;
            bstrx[2] = m_YYYYMM;
            bstrx[3] = m_DaysString;
            bstrx[4] = m_CreateTime.SaveDateTimeWithMillisec;
            bstrx[5] = m_UpdateTime.SaveDateTimeWithMillisec;
            bstrx[6] = m_UpdateCount.ToString();
            return bstrx.Base64Extension;
        }

        private void SetRecord(string inBase64)
        {
            // Fields are assigned one by one, so a bad count in slot 6 makes int.Parse throw after
            // the first six fields have changed.
            BSTRX bstrx = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            m_HolidayID = bstrx[0];
            m_CalendarID = bstrx[1];
            m_YYYYMM = bstrx[2];
            m_DaysString = bstrx[3];
            m_CreateTime = new UTCDateTime(bstrx[4]);
            m_UpdateTime = new UTCDateTime(bstrx[5]);
            m_UpdateCount = int.Parse(bstrx[6]);
            SetValue();
        }

        /// <summary>
        /// No setter; the key is set only by ClearRecord, the loads and SetRefresh.
        /// </summary>
        public virtual string HolidayID
        {
            get
            {
                return m_HolidayID;
            }
        }

        public virtual string CalendarID
        {
            get
            {
                return m_CalendarID;
            }
            set
            {
                m_CalendarID = value;
            }
        }

        public virtual string YYYYMM
        {
            get
            {
                return m_YYYYMM;
            }
            set
            {
                m_YYYYMM = value;
            }
        }

        protected virtual string DaysString
        {
            get
            {
                return m_DaysString;
            }
            set
            {
                m_DaysString = value;
            }
        }

        /// <summary>
        /// These three values change only through the SQL builders, RecoverMethod and the loads.
        /// </summary>
        public virtual UTCDateTime CreateTime
        {
            get
            {
                return m_CreateTime;
            }
        }

        public virtual UTCDateTime UpdateTime
        {
            get
            {
                return m_UpdateTime;
            }
        }

        public virtual int UpdateCount
        {
            get
            {
                return m_UpdateCount;
            }
        }
    }
}
