/*
 * Maps one row of table U22T to an object and back. A row arrives through a DBReaderBase, through
 * a Base64Extension string, or by a reload keyed on HookID, and each of these paths ends in
 * SetValue so that a subclass can unpack extension values from Information. Before each SQL
 * statement or string encoding is built, GetValue lets the subclass pack those values back into
 * Information. InsertSQL, UpdateSQL and DeleteSQL save the update count and both timestamps in the
 * m_Recover fields before changing them, and RecoverMethod restores that saved state. UPDATE and
 * DELETE match a row only if its U22903 still equals the count held before the call, which gives
 * an optimistic concurrency check.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// フックユーザテーブル(U22T)の基底クラス
    /// </summary>
    public class TBLHookUser_Base : DBTableSQL
    {
        #region フィールド

        /// <summary>
        /// 復元用更新回数
        /// </summary>
        private int m_RecoverUpCount;

        /// <summary>
        /// 復元用作成日時
        /// </summary>
        private UTCDateTime m_RecoverCreateDate;

        /// <summary>
        /// 復元用更新日時
        /// </summary>
        private UTCDateTime m_RecoverUpDateDate;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLHookUser_Base()
        {
            // Every constructor registers the same five callbacks first, then calls Clear, and
            // only after that loads data.
            SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL),
                         new DBTableBase.DBCallBackDelegate(UpdateSQL),
                         new DBTableBase.DBCallBackDelegate(DeleteSQL),
                         new DBTableBase.ClearCallBackDelegate(ClearRecord),
                         new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
            // With no source to load from, the object keeps the ClearRecord defaults, including a
            // HookID taken from GUID.GetGUID.
            Clear();
        }

        /// <summary>
        /// コンストラクタ(リーダから生成)
        /// </summary>
        /// <param name="inReader"></param>
        public TBLHookUser_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL),
                         new DBTableBase.DBCallBackDelegate(UpdateSQL),
                         new DBTableBase.DBCallBackDelegate(DeleteSQL),
                         new DBTableBase.ClearCallBackDelegate(ClearRecord),
                         new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
            Clear();
            // Runs after Clear, so the reader's column values replace the defaults, including the
            // GUID that ClearRecord put into HookID.
            SetRecord(inReader);
        }

        /// <summary>
        /// コンストラクタ(エンコード文字列から生成)
        /// </summary>
        /// <param name="inEncodedObject"></param>
        public TBLHookUser_Base(string inEncodedObject)
        {
            SetInterface(new DBTableBase.DBCallBackDelegate(InsertSQL),
                         new DBTableBase.DBCallBackDelegate(UpdateSQL),
                         new DBTableBase.DBCallBackDelegate(DeleteSQL),
                         new DBTableBase.ClearCallBackDelegate(ClearRecord),
                         new DBTableBase.RecoverCallBackDelegate(RecoverMethod));
            Clear();
            // The string must use the nine-item layout written by GetRecord, read back by index in
            // SetRecord(string).
            SetRecord(inEncodedObject);
        }

        #endregion

        #region レコード操作

        /// <summary>
        /// レコードの初期化
        /// </summary>
        protected virtual void ClearRecord()
        {
            // HookID has a private setter, so it is set only here and in the three load paths
            // (reader, encoded string, SetRefresh), never by callers.
            HookID = GUID.GetGUID();
            PrimaryOwnerID = string.Empty;
            UserID = string.Empty;
            AppOwnerID = string.Empty;
            NodeID = string.Empty;
            Information = string.Empty;
            // Both timestamps start at UTCDateTime.InitialDateTime and the count starts at 0;
            // InsertSQL stamps the real creation time later.
            CreateTime = UTCDateTime.InitialDateTime;
            UpdateTime = UTCDateTime.InitialDateTime;
            UpdateCount = 0;
            // ClearValue runs last, so a subclass resets its own extension values after the
            // columns have been set.
            ClearValue();
        }

        /// <summary>
        /// INSERT文の作成
        /// </summary>
        /// <returns></returns>
        protected virtual string InsertSQL()
        {
            // GetValue runs first so the subclass's extension values are packed into Information
            // before Information is written into the statement.
            GetValue();
            // Saves the count and both times before this method changes them, so that
            // RecoverMethod can put them back.
            m_RecoverUpCount = UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            // Creation and update time are stamped with the same instant, and UpdateTime is a
            // separate UTCDateTime built from it. UpdateCount is inserted unchanged, which is 0
            // for a record fresh from ClearRecord.
            CreateTime = UTCDateTime.NowDateTime;
            UpdateTime = new UTCDateTime(CreateTime.DateTime);
            // The column list and the VALUES list must stay in the same order, from U22000 HookID
            // through U22903 UpdateCount.
            return "INSERT INTO U22T (U22000,U22100,U22110,U22120,U22130,U22900,U22901,U22902,U22903) VALUES ("
                + DBTableSQLBase.SetDBString(HookID) + ","
                + DBTableSQLBase.SetDBString(PrimaryOwnerID) + ","
                + DBTableSQLBase.SetDBString(UserID) + ","
                + DBTableSQLBase.SetDBString(AppOwnerID) + ","
                + DBTableSQLBase.SetDBString(NodeID) + ","
                + DBTableSQLBase.SetDBString(Information) + ","
                + DBTableSQLBase.SetDBUTCDateTime(CreateTime) + ","
                + DBTableSQLBase.SetDBUTCDateTime(UpdateTime) + ","
                + DBTableSQLBase.SetDBInt(UpdateCount) + ")";
        }

        /// <summary>
        /// UPDATE文の作成
        /// </summary>
        /// <returns></returns>
        protected virtual string UpdateSQL()
        {
            GetValue();
            m_RecoverUpCount = UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            // Example: a record read with UpdateCount 3 sends U22903=4 with the condition U22903 =
            // 3. If another writer has already moved the stored count to 4, no row matches.
            UpdateCount = UpdateCount + 1;
            UpdateTime = UTCDateTime.NowDateTime;
            // CreateTime is written back unchanged. HookID appears only in the WHERE clause and is
            // never in SET.
            return "UPDATE U22T SET U22100=" + DBTableSQLBase.SetDBString(PrimaryOwnerID)
                + ",U22110=" + DBTableSQLBase.SetDBString(UserID)
                + ",U22120=" + DBTableSQLBase.SetDBString(AppOwnerID)
                + ",U22130=" + DBTableSQLBase.SetDBString(NodeID)
                + ",U22900=" + DBTableSQLBase.SetDBString(Information)
                + ",U22901=" + DBTableSQLBase.SetDBUTCDateTime(CreateTime)
                + ",U22902=" + DBTableSQLBase.SetDBUTCDateTime(UpdateTime)
                + ",U22903=" + DBTableSQLBase.SetDBInt(UpdateCount)
                + " WHERE U22000 = " + DBTableSQLBase.SetDBString(HookID)
                + " AND U22903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
        }

        /// <summary>
        /// DELETE文の作成
        /// </summary>
        /// <returns></returns>
        protected virtual string DeleteSQL()
        {
            GetValue();
            m_RecoverUpCount = UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(UpdateTime.DateTime);
            // The count is incremented on the object, but the statement uses the pre-increment
            // value from m_RecoverUpCount. The row is deleted only if its stored count still
            // equals the count this object held.
            UpdateCount = UpdateCount + 1;
            return "DELETE FROM U22T  WHERE U22000 = " + DBTableSQLBase.SetDBString(HookID)
                + " AND U22903 = " + DBTableSQLBase.SetDBInt(m_RecoverUpCount);
        }

        /// <summary>
        /// リーダからレコードを設定
        /// </summary>
        /// <param name="inReader"></param>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // The column names match those in InsertSQL and UpdateSQL.
            HookID = inReader.GetDBString("U22000");
            PrimaryOwnerID = inReader.GetDBString("U22100");
            UserID = inReader.GetDBString("U22110");
            AppOwnerID = inReader.GetDBString("U22120");
            NodeID = inReader.GetDBString("U22130");
            Information = inReader.GetDBString("U22900");
            CreateTime = inReader.GetDBUTCDateTime("U22901");
            UpdateTime = inReader.GetDBUTCDateTime("U22902");
            UpdateCount = inReader.GetDBInt("U22903");
            // Unpacks the subclass's extension values from the Information just loaded.
            SetValue();
        }

        /// <summary>
        /// 拡張値の設定
        /// </summary>
        protected virtual void SetValue()
        {
        }

        /// <summary>
        /// 拡張値の取得
        /// </summary>
        protected virtual void GetValue()
        {
        }

        /// <summary>
        /// 拡張値の初期化
        /// </summary>
        protected virtual void ClearValue()
        {
        }

        /// <summary>
        /// 更新情報の復元
        /// </summary>
        protected virtual void RecoverMethod()
        {
            // Puts back the three values saved by the most recent InsertSQL, UpdateSQL or
            // DeleteSQL, undoing the incremented count and the new timestamps those methods set.
            // The other columns and Information are not restored.
            UpdateCount = m_RecoverUpCount;
            UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

        #endregion

        #region リフレッシュ

        /// <summary>
        /// 最新情報に更新
        /// </summary>
        /// <param name="inConnection"></param>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            // Reloads by HookID through TBLHookUser. A missing row throws DBUserException here,
            // whereas RefreshWithCheck returns false.
            TBLHookUser hookUser = TBLHookUser.GetTBLHookUser(HookID, inConnection);
            if (hookUser == null)
            {
                throw new DBUserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(hookUser);
        }

        /// <summary>
        /// ロックして最新情報に更新
        /// </summary>
        /// <param name="inConnection"></param>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            // Same as Refresh, but reads through GetTBLHookUserWithLock.
            TBLHookUser hookUser = TBLHookUser.GetTBLHookUserWithLock(HookID, inConnection);
            if (hookUser == null)
            {
                throw new DBUserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(hookUser);
        }

        /// <summary>
        /// 更新回数を確認して最新情報に更新
        /// </summary>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLHookUser hookUser = TBLHookUser.GetTBLHookUser(HookID, inConnection);
            if (hookUser == null)
            {
                return false;
            }
            // A differing count means the stored row changed since this object read it, so the
            // method returns false and leaves this object unchanged. Example: a local count of 2
            // against a stored count of 3 gives false.
            if (UpdateCount != hookUser.UpdateCount)
            {
                return false;
            }
            SetRefresh(hookUser);
            return true;
        }

        /// <summary>
        /// ロックし、更新回数を確認して最新情報に更新
        /// </summary>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            // Locking version of RefreshWithCheck, returning false in the same two cases: no row,
            // or a different count.
            TBLHookUser hookUser = TBLHookUser.GetTBLHookUserWithLock(HookID, inConnection);
            if (hookUser == null)
            {
                return false;
            }
            if (UpdateCount != hookUser.UpdateCount)
            {
                return false;
            }
            SetRefresh(hookUser);
            return true;
        }

        /// <summary>
        /// 取得したレコードの内容を反映
        /// </summary>
        /// <param name="inTBLHookUser"></param>
        private void SetRefresh(TBLHookUser inTBLHookUser)
        {
            // Copies every column from the fetched row and then calls SetValue, so the extension
            // values match the new Information.
            HookID = inTBLHookUser.HookID;
            PrimaryOwnerID = inTBLHookUser.PrimaryOwnerID;
            UserID = inTBLHookUser.UserID;
            AppOwnerID = inTBLHookUser.AppOwnerID;
            NodeID = inTBLHookUser.NodeID;
            Information = inTBLHookUser.Information;
            CreateTime = inTBLHookUser.CreateTime;
            UpdateTime = inTBLHookUser.UpdateTime;
            UpdateCount = inTBLHookUser.UpdateCount;
            SetValue();
        }

        #endregion

        #region エンコード

        /// <summary>
        /// エンコードされたオブジェクト
        /// </summary>
        public virtual string EncodedObject
        {
            get
            {
                // Reading encodes the current values, and writing overwrites all nine columns, so
                // assigning a value read earlier brings back that state.
                return GetRecord();
            }
            set
            {
                SetRecord(value);
            }
        }

        /// <summary>
        /// レコードをエンコード文字列に変換
        /// </summary>
        /// <returns></returns>
        private string GetRecord()
        {
            GetValue();
            // Nine items in a fixed order. SetRecord(string) reads them by the same indices, so
            // the two methods must change together.
            BSTRX record = new BSTRX(9);
            record[0] = HookID;
            record[1] = PrimaryOwnerID;
            record[2] = UserID;
            record[3] = AppOwnerID;
            record[4] = NodeID;
            record[5] = Information;
            // Times are saved with milliseconds and parsed back through the UTCDateTime string
            // constructor in SetRecord(string).
            record[6] = CreateTime.SaveDateTimeWithMillisec;
            record[7] = UpdateTime.SaveDateTimeWithMillisec;
            record[8] = UpdateCount.ToString();
            return record.Base64Extension;
        }

        /// <summary>
        /// エンコード文字列からレコードを設定
        /// </summary>
        /// <param name="inBase64"></param>
        private void SetRecord(string inBase64)
        {
            // Decodes with the same Base64Extension style that GetRecord produces.
            BSTRX record = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            HookID = record[0];
            PrimaryOwnerID = record[1];
            UserID = record[2];
            AppOwnerID = record[3];
            NodeID = record[4];
            Information = record[5];
            CreateTime = new UTCDateTime(record[6]);
            UpdateTime = new UTCDateTime(record[7]);
            // int.Parse throws on a non-numeric item, so a malformed string fails here after the
            // earlier columns have already been overwritten.
            UpdateCount = int.Parse(record[8]);
            SetValue();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// フックID(U22000)
        /// </summary>
        public virtual string HookID { get; private set; }

        /// <summary>
        /// プライマリオーナID(U22100)
        /// </summary>
        public virtual string PrimaryOwnerID { get; set; }

        /// <summary>
        /// ユーザID(U22110)
        /// </summary>
        public virtual string UserID { get; set; }

        /// <summary>
        /// アプリオーナID(U22120)
        /// </summary>
        public virtual string AppOwnerID { get; set; }

        /// <summary>
        /// ノードID(U22130)
        /// </summary>
        public virtual string NodeID { get; set; }

        /// <summary>
        /// 情報(U22900)
        /// </summary>
        protected virtual string Information { get; set; }

        /// <summary>
        /// 作成日時(U22901)
        /// </summary>
        public virtual UTCDateTime CreateTime { get; private set; }

        /// <summary>
        /// 更新日時(U22902)
        /// </summary>
        public virtual UTCDateTime UpdateTime { get; private set; }

        /// <summary>
        /// 更新回数(U22903)
        /// </summary>
        public virtual int UpdateCount { get; private set; }

        #endregion
    }
}
