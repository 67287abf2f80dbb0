/*
 * Maps one row of table T01T to an in-memory record and builds the SQL text that inserts, updates
 * or deletes that row. The three constructors register InsertSQL, UpdateSQL, DeleteSQL,
 * ClearRecord and RecoverMethod with the DBTableSQL base, then fill the fields from a DBReaderBase
 * row, from a BSTRX-encoded string, or leave them as Clear set them. Each SQL builder first calls
 * GetValue. It then copies UpdateCount and both timestamps aside for RecoverMethod, and only then
 * stamps new values. UPDATE and DELETE match on the previous UpdateCount, so a row changed by
 * another writer is not touched. The Refresh methods reread the row through TBLCalendar and copy
 * it in through SetRefresh.
 */
namespace lorrevia.com.Bridge.Common
{
    using lorrevia.com.Bridge.DB;
    using System;
    using System.Runtime.CompilerServices;

    public class TBLCalendar_Base : DBTableSQL
    {
        /// <summary>
        /// Snapshot of UpdateCount, CreateTime and UpdateTime, taken by each SQL builder before it
        /// changes them. RecoverMethod copies these three fields back.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;
        /// <summary>
        /// Primary key. It is assigned in ClearRecord or by a load, and has no public setter.
        /// </summary>
        private string m_CalendarID;
        private string m_CalendarCD;
        private string m_CalendarName;
        private string m_OwnerID;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        /// <summary>
        /// Row version. ClearRecord sets it to 0, UpdateSQL and DeleteSQL raise it by one, and both
        /// compare the old value in their WHERE clause.
        /// </summary>
        private int m_UpdateCount;

        public TBLCalendar_Base()
        {
            base.SetInterface(new DBCallBackDelegate(this.InsertSQL), new DBCallBackDelegate(this.UpdateSQL), new DBCallBackDelegate(this.DeleteSQL), new ClearCallBackDelegate(this.ClearRecord), new RecoverCallBackDelegate(this.RecoverMethod));
            Clear();
        }

        /// <summary>
        /// Builds a record from the current row of inReader; the reader is also handed to the base
        /// constructor.
        /// </summary>
        public TBLCalendar_Base(DBReaderBase inReader) : base(inReader)
        {
            base.SetInterface(new DBCallBackDelegate(this.InsertSQL), new DBCallBackDelegate(this.UpdateSQL), new DBCallBackDelegate(this.DeleteSQL), new ClearCallBackDelegate(this.ClearRecord), new RecoverCallBackDelegate(this.RecoverMethod));
            Clear();
            // Replaces all seven column fields with the row's values, then calls SetValue.
            SetRecord(inReader);
        }

        /// <summary>
        /// Resets to an unsaved record: a key from GUID.GetGUID, empty strings, InitialDateTime for
        /// both times and a count of 0. ClearValue runs last so a subclass resets its own state
        /// after the columns.
        /// </summary>
        protected virtual void ClearRecord()
        {
            m_CalendarID = GUID.GetGUID();
            m_CalendarCD = string.Empty;
            m_CalendarName = string.Empty;
            m_OwnerID = string.Empty;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            ClearValue();
        }

        /// <summary>
        /// The snapshot is taken before CreateTime is stamped with the current time. UpdateTime is
        /// then copied from CreateTime, so both are equal in the new row. UpdateCount is written
        /// unchanged, which is 0 for a cleared record.
        /// </summary>
        protected virtual string InsertSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            // CalendarName goes through SetDBBase64ExtensionString while the other strings use
            // SetDBString. SetRecord reads it back with GetDBBase64ExtensionString, so the two
            // calls must stay paired.
            return ("INSERT INTO T01T (" + "T01000" + "," + "T01001" + "," + "T01002" + "," + "T01100" + "," + "T01901" + "," + "T01902" + "," + "T01903" + ") VALUES (" + SetDBString(m_CalendarID) + "," + SetDBString(m_CalendarCD) + "," + SetDBBase64ExtensionString(m_CalendarName) + "," + SetDBString(m_OwnerID) + "," + SetDBUTCDateTime(m_CreateTime) + "," + SetDBUTCDateTime(m_UpdateTime) + "," + SetDBInt(m_UpdateCount) + ")");
        }

        /// <summary>
        /// Builds an UPDATE guarded by the old count. Example: a record loaded with count 3 saves 3
        /// to m_RecoverUpCount and moves to 4. It then emits SET ... T01903=4 WHERE T01000=key AND
        /// T01903=3. If another writer already moved the row to 4, no row matches. CreateTime is
        /// written back unchanged, and the key column is not in the SET list.
        /// </summary>
        protected virtual string UpdateSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            return ("UPDATE T01T SET " + "T01001" + "=" + SetDBString(m_CalendarCD) + "," + "T01002" + "=" + SetDBBase64ExtensionString(m_CalendarName) + "," + "T01100" + "=" + SetDBString(m_OwnerID) + "," + "T01901" + "=" + SetDBUTCDateTime(m_CreateTime) + "," + "T01902" + "=" + SetDBUTCDateTime(m_UpdateTime) + "," + "T01903" + "=" + SetDBInt(m_UpdateCount) + " WHERE " + "T01000" + " = " + SetDBString(m_CalendarID) + " AND " + "T01903" + " = " + SetDBInt(m_RecoverUpCount));
        }

        /// <summary>
        /// Matches on the key and the count as it was before this call; the raised count exists
        /// only in memory, and RecoverMethod can put it back.
        /// </summary>
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            m_UpdateCount++;
            return ("DELETE FROM T01T  WHERE " + "T01000" + " = " + SetDBString(m_CalendarID) + " AND " + "T01903" + " = " + SetDBInt(m_RecoverUpCount));
        }

        /// <summary>
        /// Undoes the stamping done by the last SQL builder by copying its snapshot back.
        /// CalendarCD, CalendarName and OwnerID are left as they are.
        /// </summary>
        protected virtual void RecoverMethod()
        {
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// Reads the seven columns by name, then calls SetValue so a subclass rebuilds its own
        /// state from them.
        /// </summary>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            m_CalendarID = inReader.GetDBString("T01000");
            m_CalendarCD = inReader.GetDBString("T01001");
            m_CalendarName = inReader.GetDBBase64ExtensionString("T01002");
            m_OwnerID = inReader.GetDBString("T01100");
            m_CreateTime = inReader.GetDBUTCDateTime("T01901");
            m_UpdateTime = inReader.GetDBUTCDateTime("T01902");
            m_UpdateCount = inReader.GetDBInt("T01903");
            SetValue();
        }

        /// <summary>
        /// Empty hooks for a subclass. GetValue runs before every SQL builder and before GetRecord,
        /// SetValue after every load, and ClearValue at the end of ClearRecord.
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
        /// Rereads this record by its key through TBLCalendar.GetTBLCalendar and overwrites local
        /// edits. It throws UserException if the lookup returns null.
        /// </summary>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            TBLCalendar tBLCalendar = TBLCalendar.GetTBLCalendar(m_CalendarID, inConnection);
            if (tBLCalendar == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(tBLCalendar);
        }

        /// <summary>
        /// Same as Refresh, but reads through TBLCalendar.GetTBLCalendarWithLock.
        /// </summary>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            TBLCalendar tBLCalendar = TBLCalendar.GetTBLCalendarWithLock(m_CalendarID, inConnection);
            if (tBLCalendar == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(tBLCalendar);
        }

        /// <summary>
        /// Copies the stored row only if it still carries this object's UpdateCount. It returns
        /// false, with no field changed, when the row is missing or the counts differ. Example: a
        /// local count of 2 against a stored count of 3 returns false.
        /// </summary>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLCalendar tBLCalendar = TBLCalendar.GetTBLCalendar(m_CalendarID, inConnection);
            if (tBLCalendar == null)
            {
                return false;
            }
            if (m_UpdateCount != tBLCalendar.UpdateCount)
            {
                return false;
            }
            SetRefresh(tBLCalendar);
            return true;
        }

        /// <summary>
        /// Locked read with the same two false cases as RefreshWithCheck.
        /// </summary>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            TBLCalendar tBLCalendar = TBLCalendar.GetTBLCalendarWithLock(m_CalendarID, inConnection);
            if (tBLCalendar == null)
            {
                return false;
            }
            if (m_UpdateCount != tBLCalendar.UpdateCount)
            {
                return false;
            }
            SetRefresh(tBLCalendar);
            return true;
        }

        /// <summary>
        /// Copies every column value from the reread record, key included, then calls SetValue.
        /// </summary>
        private void SetRefresh(TBLCalendar inTBLCalendar)
        {
            m_CalendarID = inTBLCalendar.CalendarID;
            m_CalendarCD = inTBLCalendar.CalendarCD;
            m_CalendarName = inTBLCalendar.CalendarName;
            m_OwnerID = inTBLCalendar.OwnerID;
            m_CreateTime = inTBLCalendar.CreateTime;
            m_UpdateTime = inTBLCalendar.UpdateTime;
            m_UpdateCount = inTBLCalendar.UpdateCount;
            SetValue();
        }

        /// <summary>
        /// Rebuilds a record from a string made by EncodedObject. Unlike the reader constructor, it
        /// uses the parameterless base constructor.
        /// </summary>
        public TBLCalendar_Base(string inEncodedObject)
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
        /// Packs the fields into BSTRX slots 0 to 6, with times at millisecond precision and the
        /// count as decimal text, and returns the Base64Extension form. SetRecord(string) reads the
        /// same slots, so the order must match.
        /// </summary>
        private string GetRecord()
        {
            GetValue();
            BSTRX bstrx = new BSTRX(7);
            bstrx[0] = m_CalendarID;
            bstrx[1] = m_CalendarCD;
            bstrx[2] = m_CalendarName;
            bstrx[3] = m_OwnerID;
            bstrx[4] = m_CreateTime.SaveDateTimeWithMillisec;
            bstrx[5] = m_UpdateTime.SaveDateTimeWithMillisec;
            bstrx[6] = m_UpdateCount.ToString();
            return bstrx.Base64Extension;
        }

        private void SetRecord(string inBase64)
        {
            // int.Parse throws FormatException on a non-numeric slot 6, but only after the earlier
            // fields have already been overwritten.
            BSTRX bstrx = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            m_CalendarID = bstrx[0];
            m_CalendarCD = bstrx[1];
            m_CalendarName = bstrx[2];
            m_OwnerID = bstrx[3];
            m_CreateTime = new UTCDateTime(bstrx[4]);
            m_UpdateTime = new UTCDateTime(bstrx[5]);
            m_UpdateCount = int.Parse(bstrx[6]);
            SetValue();
        }

        /// <summary>
        /// Read-only; the key changes only through ClearRecord, a load or SetRefresh.
        /// </summary>
        public virtual string CalendarID
        {
            get
            {
                return m_CalendarID;
            }
        }

        public virtual string CalendarCD
        {
            get
            {
                return m_CalendarCD;
            }
            set
            {
                m_CalendarCD = value;
            }
        }

        public virtual string CalendarName
        {
            get
            {
                return m_CalendarName;
            }
            set
            {
                m_CalendarName = value;
            }
        }

        public virtual string OwnerID
        {
            get
            {
                return m_OwnerID;
            }
            set
            {
                m_OwnerID = value;
            }
        }

        /// <summary>
        /// CreateTime, UpdateTime and UpdateCount have no setters. Only the SQL builders,
        /// RecoverMethod and the load paths change them.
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
