/*
 * Maps one row of table U14T onto an object and builds the INSERT, UPDATE and DELETE text for it.
 * The SQL builders, reset routine and rollback routine are registered with DBTableSQL in each
 * constructor. Subclass data is packed into the Information column through the GetValue, SetValue
 * and ClearValue hooks. UpdateCount is matched in the WHERE clause of updates and deletes, so a
 * stale copy finds no row. Each builder saves the count and timestamps before changing them, and
 * RecoverMethod puts them back after a failed database step.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// TBLMonthlyBillingOther_Base 基本技術層
    /// </summary>
    /// <remarks>BCL State: Woven</remarks>
    public class TBLMonthlyBillingOther_Base : DBTableSQL
    {
        /// <summary>
        /// State saved by the most recent SQL builder call. RecoverMethod copies it back into
        /// UpdateCount, UpdateTime and CreateTime.
        /// </summary>
        private int RecoverUpCount;
        private UTCDateTime RecoverCreateDate;
        private UTCDateTime RecoverUpDateDate;

        /// <summary>
        /// デフォルト コンストラクタ
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        public TBLMonthlyBillingOther_Base()
        {
            // Passing the virtual methods binds the delegates to any subclass overrides, such as
            // the packing hooks of TBLMonthlyBillingOther.
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
        }

        /// <summary>
        /// 引数：属性集合を指定する場合 コンストラクタ
        /// </summary>
        /// <param name="inReader">属性の集合</param>
        /// <remarks>BCL State: Woven</remarks>
        public TBLMonthlyBillingOther_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
            // Runs after Clear, so the row's values replace the defaults, including the newly
            // generated ID.
            SetRecord(inReader);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void ClearRecord()
        {
            // Every reset assigns a new GUID as the record's key.
            MonthlyBillingOtherID = GUID.GetGUID();
            MonthlyBillingDetailID = string.Empty;
            Billing = 0;
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
            // In TBLMonthlyBillingOther this resets the six packed detail fields.
            ClearValue();
        }

        /// <summary>
        /// Insert文を発行する
        /// </summary>
        /// <returns>発行したSQL文の文字列</returns>
        /// <exception cref="DBSystemException">定義エラー時</exception>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual string InsertSQL()
        {
            // Packs the subclass fields into Information before anything is read into the
            // statement.
            GetValue();
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            // Insert stamps both times with the same instant and leaves UpdateCount as it is,
            // which is 0 after ClearRecord.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime = new UTCDateTime(CreateTime.DateTime);

            // Eight columns in a fixed order. Each value must line up with its column name.
            return "INSERT INTO U14T (U14000,U14001,U14100,U14200,U14300,U14901,U14902,U14903) VALUES (" +
                   SetDBString(MonthlyBillingOtherID) + "," +
                   SetDBString(MonthlyBillingDetailID) + "," +
                   SetDBInt(Billing) + "," +
                   SetDBString(Information) + "," +
                   SetDBString(SortKey) + "," +
                   SetDBUTCDateTime(CreateTime) + "," +
                   SetDBUTCDateTime(UpdateTime) + "," +
                   SetDBInt(UpdateCount) + ")";
        }

        /// <summary>
        /// Update文を発行する
        /// </summary>
        /// <returns>発行したSQL文の文字列</returns>
        /// <exception cref="DBSystemException">定義エラー時</exception>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual string UpdateSQL()
        {
            GetValue();
            // The count before the change becomes the concurrency condition in the WHERE clause
            // below.
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            // Example: with count 7 the statement sets U14903=8 and requires U14903=7, so it
            // matches no row if someone else already saved version 8.
            UpdateCount = UpdateCount + 1;
            UpdateTime = UTCDateTime.NowDateTime;

            return "UPDATE U14T SET" +
                   " U14001=" + SetDBString(MonthlyBillingDetailID) +
                   ",U14100=" + SetDBInt(Billing) +
                   ",U14200=" + SetDBString(Information) +
                   ",U14300=" + SetDBString(SortKey) +
                   ",U14901=" + SetDBUTCDateTime(CreateTime) +
                   ",U14902=" + SetDBUTCDateTime(UpdateTime) +
                   ",U14903=" + SetDBInt(UpdateCount) +
                   " WHERE U14000 = " + SetDBString(MonthlyBillingOtherID) + 
                   " AND U14903 = " + SetDBInt(RecoverUpCount);
        }

        /// <summary>
        /// Delete文を発行する
        /// </summary>
        /// <returns>発行したSQL文の文字列</returns>
        /// <exception cref="DBSystemException">定義エラー時</exception>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual string DeleteSQL()
        {
            GetValue();
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            UpdateCount = UpdateCount + 1;

            // The in-memory count has already been raised, but the row is matched on the saved old
            // count.
            return "DELETE FROM U14T " +
                   " WHERE U14000 = " + SetDBString(MonthlyBillingOtherID) + 
                   " AND U14903 = " + SetDBInt(RecoverUpCount);
        }

        /// <summary>
        /// 属性集合よりインスタンスを構築する
        /// </summary>
        /// <param name="inReader">属性の集合</param>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            MonthlyBillingOtherID = inReader.GetDBString("U14000");
            MonthlyBillingDetailID = inReader.GetDBString("U14001");
            Billing = inReader.GetDBInt("U14100");
            // Information is loaded raw here. The subclass decodes it in SetValue.
            Information = inReader.GetDBString("U14200");
            // A NULL sort key becomes an empty string.
            SortKey = inReader.GetDBString_Null("U14300", string.Empty);
            CreateTime = inReader.GetDBUTCDateTime("U14901");
            UpdateTime = inReader.GetDBUTCDateTime("U14902");
            UpdateCount = inReader.GetDBInt("U14903");
            // Unpacking happens only after every column, including Information, has been read.
            SetValue();
        }

        /// <summary>
        /// プロパティの値より項目を設定する
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void SetValue()
        {
        }

        /// <summary>
        /// 項目よりプロパティの値を設定する
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void GetValue()
        {
        }

        /// <summary>
        /// プロパティの値をクリアする
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void ClearValue()
        {
        }

        /// <summary>
        /// データベースの処理が異常終了したときに呼ばれる
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void RecoverMethod()
        {
            // Restores the values that InsertSQL, UpdateSQL or DeleteSQL changed, taken from the
            // snapshot that call saved.
            UpdateCount = RecoverUpCount;
            UpdateTime = new UTCDateTime(RecoverUpDateDate.DateTime);
            CreateTime = new UTCDateTime(RecoverCreateDate.DateTime);
        }

        /// <summary>
        /// 自身の最新の状態に変更する
        /// </summary>
        /// <param name="inConnection">利用するデータベース</param>
        /// <remarks>BCL State: Woven</remarks>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            // Uses TBLMonthlyBillingOther's lookup, which returns null unless exactly one row
            // matches. That null leads to the exception below.
            var buf = TBLMonthlyBillingOther.GetTBLMonthlyBillingOther(MonthlyBillingOtherID, inConnection);
            if (buf == null)
            {
                throw new DBUserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(buf);
        }

        /// <summary>
        /// 自身の最新の状態に変更する
        /// </summary>
        /// <param name="inConnection">利用するデータベース</param>
        /// <remarks>BCL State: Woven</remarks>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            // Goes through the locking lookup, which itself throws a DBUserException when the
            // connection has no open transaction.
            var buf = TBLMonthlyBillingOther.GetTBLMonthlyBillingOtherWithLock(MonthlyBillingOtherID, inConnection);
            if (buf == null)
            {
                throw new DBUserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(buf);
        }

        /// <summary>
        /// 自身の最新の状態に変更する
        /// </summary>
        /// <param name="inConnection">利用するデータベース</param>
        /// <returns>true=成功 false=失敗</returns>
        /// <remarks>BCL State: Woven</remarks>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            // Returns false instead of throwing when the row is missing.
            var buf = TBLMonthlyBillingOther.GetTBLMonthlyBillingOther(MonthlyBillingOtherID, inConnection);
            if (buf == null)
            {
                return false;
            }

            // A changed count means another write happened since this copy was loaded. The method
            // then refuses to refresh and returns false.
            if (UpdateCount != buf.UpdateCount)
            {
                return false;
            }

            SetRefresh(buf);

            return true;
        }

        /// <summary>
        /// 自身の最新の状態に変更する
        /// </summary>
        /// <param name="inConnection">利用するデータベース</param>
        /// <returns>true=成功 false=失敗</returns>
        /// <remarks>BCL State: Woven</remarks>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            var buf = TBLMonthlyBillingOther.GetTBLMonthlyBillingOtherWithLock(MonthlyBillingOtherID, inConnection);
            if (buf == null)
            {
                return false;
            }

            if (UpdateCount != buf.UpdateCount)
            {
                return false;
            }

            SetRefresh(buf);

            return true;
        }

        /// <summary>
        /// Copies the ID, detail ID, billing, Information, timestamps and count from the loaded
        /// record, then calls SetValue to unpack the new Information.
        /// </summary>
        private void SetRefresh(TBLMonthlyBillingOther inTBLMonthlyBillingOther)
        {
            MonthlyBillingOtherID = inTBLMonthlyBillingOther.MonthlyBillingOtherID;
            MonthlyBillingDetailID = inTBLMonthlyBillingOther.MonthlyBillingDetailID;
            Billing = inTBLMonthlyBillingOther.Billing;
            Information = inTBLMonthlyBillingOther.Information;
            CreateTime = inTBLMonthlyBillingOther.CreateTime;
            UpdateTime = inTBLMonthlyBillingOther.UpdateTime;
            UpdateCount = inTBLMonthlyBillingOther.UpdateCount;
            SetValue();
        }

        /// <summary>
        /// プロパティ MonthlyBillingOtherID
        /// </summary>
        public virtual string MonthlyBillingOtherID { get; private set; }

        /// <summary>
        /// プロパティ MonthlyBillingDetailID
        /// </summary>
        public virtual string MonthlyBillingDetailID { get; set; }

        /// <summary>
        /// プロパティ Billing
        /// </summary>
        public virtual int Billing { get; set; }

        /// <summary>
        /// プロパティ Information
        /// </summary>
        protected virtual string Information { get; set; }

        /// <summary>
        /// プロパティ SortKey
        /// </summary>
        public virtual string SortKey { get; set; }

        /// <summary>
        /// プロパティ CreateTime
        /// </summary>
        public virtual UTCDateTime CreateTime { get; private set; }

        /// <summary>
        /// プロパティ UpdateTime
        /// </summary>
        public virtual UTCDateTime UpdateTime { get; private set; }

        /// <summary>
        /// プロパティ UpdateCount
        /// </summary>
        public virtual int UpdateCount { get; private set; }
    }
}
