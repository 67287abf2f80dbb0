/*
 * Maps one row of table U13T onto an object and builds the INSERT, UPDATE and DELETE text for it.
 * Each constructor registers the SQL builders, the reset routine and the rollback routine with
 * DBTableSQL. Subclasses pack their own fields into the Information column through the GetValue,
 * SetValue and ClearValue hooks. UpdateCount drives optimistic concurrency: updates and deletes
 * match only a row whose count is unchanged. Before each SQL build, the count and both timestamps
 * are saved so that RecoverMethod can restore them if the database step fails.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// TBLMonthlyBillingNode_Base 基本技術層
    /// </summary>
    /// <remarks>BCL State: Woven</remarks>
    public class TBLMonthlyBillingNode_Base : DBTableSQL
    {
        /// <summary>
        /// Snapshot of UpdateCount, CreateTime and UpdateTime taken by each SQL builder just before
        /// it changes them. RecoverMethod reads these values back.
        /// </summary>
        private int RecoverUpCount;
        private UTCDateTime RecoverCreateDate;
        private UTCDateTime RecoverUpDateDate;

        /// <summary>
        /// デフォルト コンストラクタ
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        public TBLMonthlyBillingNode_Base()
        {
            // The methods passed to SetInterface are virtual, so the delegates bind to a
            // subclass's overrides when there are any.
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            Clear();
        }

        /// <summary>
        /// 引数：属性集合を指定する場合 コンストラクタ
        /// </summary>
        /// <param name="inReader">属性の集合</param>
        /// <remarks>BCL State: Woven</remarks>
        public TBLMonthlyBillingNode_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);
            // Clear runs before SetRecord, so the defaults, including a freshly generated ID, are
            // set first and then overwritten by the row's values.
            Clear();
            SetRecord(inReader);
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void ClearRecord()
        {
            // Each reset gives the record a new GUID. The setter is private, so apart from
            // SetRecord and SetRefresh this is the only place the ID is set.
            MonthlyBillingNodeID = GUID.GetGUID();
            MonthlyBillingDetailID = string.Empty;
            BillingNodeType = BillingNodeTypeCode.Agent;
            Billing = 0;
            // Both timestamps hold the initial placeholder until InsertSQL stamps the current
            // time.
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
            // Lets a subclass reset the fields it keeps packed in Information.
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
            // GetValue must run first so that Information holds the subclass's current fields
            // before it is written into the statement.
            GetValue();
            // Saves the pre-insert state for RecoverMethod. UpdateCount itself is not incremented
            // on insert, so a new record is written with the count left by ClearRecord, which is
            // 0.
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            CreateTime = UTCDateTime.NowDateTime;
            // UpdateTime is built from CreateTime, so a new row starts with identical create and
            // update stamps.
            UpdateTime = new UTCDateTime(CreateTime.DateTime);

            // Column order and value order must stay aligned. The nine values are the ID, detail
            // ID, node type as an int, billing, packed Information, NodeCD_Sort, the two
            // timestamps and the count.
            return "INSERT INTO U13T (U13000,U13001,U13011,U13101,U13200,U13300,U13901,U13902,U13903) VALUES (" +
                   SetDBString(MonthlyBillingNodeID) + "," +
                   SetDBString(MonthlyBillingDetailID) + "," +
                   SetDBInt((int)BillingNodeType) + "," +
                   SetDBInt(Billing) + "," +
                   SetDBString(Information) + "," +
                   SetDBString(NodeCD_Sort) + "," +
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
            // The old count is kept both for rollback and for the WHERE clause below.
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            // Example: a record loaded with count 3 writes U13903=4 and matches only a row that
            // still has U13903=3.
            UpdateCount = UpdateCount + 1;
            UpdateTime = UTCDateTime.NowDateTime;

            // If another writer has already raised the stored count, the WHERE clause matches no
            // row, so a stale copy cannot overwrite newer data. CreateTime is rewritten with its
            // existing value.
            return "UPDATE U13T SET" +
                   " U13001=" + SetDBString(MonthlyBillingDetailID) +
                   ",U13011=" + SetDBInt((int)BillingNodeType) +
                   ",U13101=" + SetDBInt(Billing) +
                   ",U13200=" + SetDBString(Information) +
                   ",U13300=" + SetDBString(NodeCD_Sort) +
                   ",U13901=" + SetDBUTCDateTime(CreateTime) +
                   ",U13902=" + SetDBUTCDateTime(UpdateTime) +
                   ",U13903=" + SetDBInt(UpdateCount) +
                   " WHERE U13000 = " + SetDBString(MonthlyBillingNodeID) + 
                   " AND U13903 = " + SetDBInt(RecoverUpCount);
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
            // Delete also saves the state and raises the in-memory count, but it matches the row
            // on the count as it was before the increment.
            RecoverUpCount = UpdateCount;
            RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            UpdateCount = UpdateCount + 1;

            return "DELETE FROM U13T " +
                   " WHERE U13000 = " + SetDBString(MonthlyBillingNodeID) + 
                   " AND U13903 = " + SetDBInt(RecoverUpCount);
        }

        /// <summary>
        /// 属性集合よりインスタンスを構築する
        /// </summary>
        /// <param name="inReader">属性の集合</param>
        /// <remarks>BCL State: Woven</remarks>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // Each property is read from its own column. These are the same columns that InsertSQL
            // writes.
            MonthlyBillingNodeID = inReader.GetDBString("U13000");
            MonthlyBillingDetailID = inReader.GetDBString("U13001");
            // The stored int is cast straight to the enum.
            BillingNodeType = (BillingNodeTypeCode)inReader.GetDBInt("U13011");
            Billing = inReader.GetDBInt("U13101");
            Information = inReader.GetDBString("U13200");
            // A NULL in U13300 becomes an empty string instead of null.
            NodeCD_Sort = inReader.GetDBString_Null("U13300", string.Empty);
            CreateTime = inReader.GetDBUTCDateTime("U13901");
            UpdateTime = inReader.GetDBUTCDateTime("U13902");
            UpdateCount = inReader.GetDBInt("U13903");
            // SetValue runs last so that the subclass unpacks a fully loaded Information value.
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
            // Undoes the changes a SQL builder made to the count and timestamps, using the
            // snapshot that builder saved.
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
            // Reloads this record by its ID. A missing row throws a DBUserException instead of
            // leaving the object unchanged.
            var buf = TBLMonthlyBillingNode.GetTBLMonthlyBillingNode(MonthlyBillingNodeID, inConnection);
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
            // Same as Refresh, but loads through the locking lookup.
            var buf = TBLMonthlyBillingNode.GetTBLMonthlyBillingNodeWithLock(MonthlyBillingNodeID, inConnection);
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
            // Unlike Refresh, a missing row returns false instead of throwing.
            var buf = TBLMonthlyBillingNode.GetTBLMonthlyBillingNode(MonthlyBillingNodeID, inConnection);
            if (buf == null)
            {
                return false;
            }

            // A different stored count means the row changed since this object was loaded. The
            // method then returns false and copies nothing.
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
            var buf = TBLMonthlyBillingNode.GetTBLMonthlyBillingNodeWithLock(MonthlyBillingNodeID, inConnection);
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
        /// Copies the stored values into this object, then calls SetValue so subclass fields are
        /// unpacked from the new Information.
        /// </summary>
        private void SetRefresh(TBLMonthlyBillingNode inTBLMonthlyBillingNode)
        {
            MonthlyBillingNodeID = inTBLMonthlyBillingNode.MonthlyBillingNodeID;
            MonthlyBillingDetailID = inTBLMonthlyBillingNode.MonthlyBillingDetailID;
            BillingNodeType = inTBLMonthlyBillingNode.BillingNodeType;
            Billing = inTBLMonthlyBillingNode.Billing;
            Information = inTBLMonthlyBillingNode.Information;
            NodeCD_Sort = inTBLMonthlyBillingNode.NodeCD_Sort;
            CreateTime = inTBLMonthlyBillingNode.CreateTime;
            UpdateTime = inTBLMonthlyBillingNode.UpdateTime;
            UpdateCount = inTBLMonthlyBillingNode.UpdateCount;
            SetValue();
        }

        /// <summary>
        /// プロパティ MonthlyBillingNodeID
        /// </summary>
        public virtual string MonthlyBillingNodeID { get; private set; }

        /// <summary>
        /// プロパティ MonthlyBillingDetailID
        /// </summary>
        public virtual string MonthlyBillingDetailID { get; set; }

        /// <summary>
        /// プロパティ BillingNodeType
        /// </summary>
        public virtual BillingNodeTypeCode BillingNodeType { get; set; }

        /// <summary>
        /// プロパティ Billing
        /// </summary>
        public virtual int Billing { get; set; }

        /// <summary>
        /// プロパティ Information
        /// </summary>
        protected virtual string Information { get; set; }

        /// <summary>
        /// プロパティ NodeCD_Sort
        /// </summary>
        public string NodeCD_Sort { get; set; }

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
