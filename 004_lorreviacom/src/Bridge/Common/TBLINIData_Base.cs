/*
 * Maps one D02T row to fields and builds the INSERT, UPDATE and DELETE statements for it. Every
 * constructor registers those builders, plus ClearRecord and RecoverMethod, with DBTableSQL
 * through SetInterface. Each SQL builder first calls the GetValue hook, copies UpdateCount and the
 * two timestamps into the m_Recover fields, then advances them, so RecoverMethod can restore the
 * values from before the call. UPDATE and DELETE match on both the key and the pre-change
 * UpdateCount, which gives optimistic concurrency. An object can also be filled from a reader,
 * decoded from a Base64 encoded string, or reloaded from the database by INIDataID.
 */
using System;
using lorrevia.com.Bridge.DB;


namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// D02T 
    /// </summary>
    public class TBLINIData_Base : DBTableSQL
    {

        #region variables
        /// <summary>
        /// プライベートメンバ復帰用登録処理データベースアップデートカウンター
        /// </summary>
        private int m_RecoverUpCount;

        /// <summary>
        /// プライベートメンバ復帰用登録処理データベース作成日時
        /// </summary>
        private UTCDateTime m_RecoverCreateDate;

        /// <summary>
        /// プライベートメンバ復帰用登録処理データベース更新日時
        /// </summary>
        private UTCDateTime m_RecoverUpDateDate;

        /// <summary>
        /// プライベートメンバーINIデータ主キー
        /// </summary>
        private string m_INIDataID;

        /// <summary>
        /// プライベートメンバーINI保存データ主キー
        /// </summary>
        private string m_INIStoreID;

        /// <summary>
        /// プライベートメンバー世代コード
        /// </summary>
        private string m_GenCD;

        /// <summary>
        /// プライベートメンバーINIデータ
        /// </summary>
        private string m_INIData;

        /// <summary>
        /// プライベートメンバー本線展開日時
        /// </summary>
        private UTCDateTime m_DeployedTime;


        /// <summary>
        /// プライベートメンバーDB登録日時
        /// </summary>
        private UTCDateTime m_CreateTime;

        /// <summary>
        /// プライベートメンバーDB更新日時
        /// </summary>
        private UTCDateTime m_UpdateTime;

        /// <summary>
        /// プライベートメンバーDB更新回数
        /// </summary>
        private int m_UpdateCount;

        #endregion //variables

        #region constructors
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <returns></returns>
        public TBLINIData_Base()
        {
            // Registers this instance's SQL builders and its clear and recover hooks with
            // DBTableSQL. The same registration is repeated in all three constructors.
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);

            Clear();
        }

        /// <summary>
        /// コンストラクタ（抽出データからのバインド作成）
        /// </summary>
        /// <param name="inReader">抽出データを格納したリーダー</param>
        /// <returns></returns>
        public TBLINIData_Base(DBReaderBase inReader)
            : base(inReader)
        {
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);

            Clear();
            // Reader values overwrite the reset defaults, including the INIDataID key.
            SetRecord(inReader);
        }

        /// <summary>
        /// プライベートメンバの初期化
        /// </summary>
        protected virtual void ClearRecord()
        {
            // Each reset gives the object a fresh GUID key, so an object that is never loaded
            // inserts under its own D02000 value.
            m_INIDataID = GUID.GetGUID();
            m_INIStoreID = string.Empty;
            m_GenCD = string.Empty;
            m_INIData = string.Empty;
            // InitialDateTime is the value used for times not yet set. TBLINIStore.SaveAsStaging
            // writes it back into DeployedTime.
            m_DeployedTime = UTCDateTime.InitialDateTime;

            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;

            // Subclass hook, called last so overrides run after the base fields are reset.
            ClearValue();
        }

        /// <summary>
        /// インサートＳＱＬの作成
        /// </summary>
        /// <returns></returns>
        protected virtual string InsertSQL()
        {
            // GetValue lets a subclass push its own state into the base fields before they are
            // written.
            GetValue();

            // Snapshot of UpdateCount and both timestamps taken before they change, for
            // RecoverMethod to restore.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // A new row gets CreateTime and UpdateTime set to the same current instant.
            // UpdateCount is written unchanged, which is 0 on a reset record.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);

            // INSERTを作成
            string tSQL = "INSERT INTO D02T (D02000,D02001,D02101,D02201,D02202,D02301,D02901,D02902,D02903) VALUES (" +
                SetDBString(m_INIDataID) + "," +
                SetDBString(m_INIStoreID) + "," +
                SetDBString(m_GenCD) + "," +
                SetDBString(string.Empty) + "," +
                SetDBUTCDateTime(m_DeployedTime) + "," +
                SetDBBase64ExtensionString(m_INIData) + "," +
                SetDBUTCDateTime(m_CreateTime) + "," +
                SetDBUTCDateTime(m_UpdateTime) + "," +
                SetDBInt(m_UpdateCount) + ")";

            // The statement writes D02201 as an empty string and stores INIData in D02301, the
            // column SetRecord reads first.
            return tSQL;
        }

        /// <summary>
        /// アップデートＳＱＬの作成
        /// </summary>
        /// <returns></returns>
        protected virtual string UpdateSQL()
        {
            GetValue();

            // The snapshot is taken before the increment, because the WHERE clause uses the old
            // count. Example: an object loaded with UpdateCount 4 sets D02903 to 5, but only
            // matches the row while it still holds 4. If another writer already moved it to 5, no
            // row matches.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            m_UpdateCount++;
            // Only UpdateTime moves. D02901 is rewritten from the in-memory CreateTime, so the
            // original creation time is kept.
            m_UpdateTime = UTCDateTime.NowDateTime;

            // UPDATEを作成
            string tSQL = "UPDATE D02T SET D02001=" + SetDBString(m_INIStoreID) +
                ",D02101=" + SetDBString(m_GenCD) +
                ",D02201=" + SetDBString(string.Empty) +
                ",D02202=" + SetDBUTCDateTime(m_DeployedTime) +
                ",D02301=" + SetDBBase64ExtensionString(m_INIData) +
                ",D02901=" + SetDBUTCDateTime(m_CreateTime) +
                ",D02902=" + SetDBUTCDateTime(m_UpdateTime) +
                ",D02903=" + SetDBInt(m_UpdateCount) +
                " WHERE D02000 = " + SetDBString(m_INIDataID) +
                " AND D02903 = " + SetDBInt(m_RecoverUpCount);

            return tSQL;
        }

        /// <summary>
        /// 削除ＳＱＬの作成
        /// </summary>
        /// <returns></returns>
        protected virtual string DeleteSQL()
        {
            // Same snapshot as the other builders, so RecoverMethod can undo the increment below.
            GetValue();

            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // The incremented count is not written. The WHERE clause uses the snapshot, so the
            // delete only matches the version this object last saw.
            m_UpdateCount++;

            // DELETEを作成
            string tSQL = "DELETE FROM D02T " +
                " WHERE D02000 = " + SetDBString(m_INIDataID) +
                " AND D02903 = " + SetDBInt(m_RecoverUpCount);

            return tSQL;
        }

        /// <summary>
        /// リーダーをバインド
        /// </summary>
        /// <param name="inReader">抽出データを格納したリーダー</param>
        protected virtual void SetRecord(DBReaderBase inReader)
        {

            m_INIDataID = inReader.GetDBString("D02000");
            m_INIStoreID = inReader.GetDBString("D02001");
            m_GenCD = inReader.GetDBString("D02101");
            m_DeployedTime = inReader.GetDBUTCDateTime("D02202");
            // D02301 is read with a null default. When it is null or empty, the text is taken from
            // D02201 instead, so rows that hold their INI text only in D02201 still load.
            m_INIData = inReader.GetDBBase64ExtensionString_Null("D02301", null);

            if (string.IsNullOrEmpty(m_INIData))
            {
                m_INIData = inReader.GetDBBase64ExtensionString("D02201");
            }

            m_CreateTime = inReader.GetDBUTCDateTime("D02901");
            m_UpdateTime = inReader.GetDBUTCDateTime("D02902");
            m_UpdateCount = inReader.GetDBInt("D02903");

            // SetValue runs after all base fields are set, so subclasses can derive their own
            // state from them.
            SetValue();
        }

        /// <summary>
        /// 自動作成表示項目の変数の読込
        /// </summary>
        protected virtual void SetValue()
        {
        }

        /// <summary>
        /// 自動作成表示項目の変数の書込
        /// </summary>
        protected virtual void GetValue()
        {
        }

        /// <summary>
        /// 自動作成表示項目の変数の初期化
        /// </summary>
        protected virtual void ClearValue()
        {
        }

        /// <summary>
        /// 登録データの復帰
        /// </summary>
        protected virtual void RecoverMethod()
        {
            // Restores only the counter and timestamps captured by the last InsertSQL, UpdateSQL
            // or DeleteSQL call. INIData, GenCD and the key are not rolled back.
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }
        #endregion //constructors

        #region Refresh
        /// <summary>
        /// クラスの内容を再読み込みします。
        /// </summary>
        /// <param name="inConnection">DB接続</param>
        /// <remarks>
        /// コネクション管理機能は数回リトライします。
        /// データが見つからない場合はテーブルの状態が期待していない状態に成っているためエラーを出力します
        /// </remarks>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            // Reloads by INIDataID without comparing UpdateCount. A missing row throws
            // UserException instead of leaving stale fields.
            TBLINIData tTBLINIData = TBLINIData.GetTBLINIData(m_INIDataID, inConnection);
            if (tTBLINIData == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }

            SetRefresh(tTBLINIData);
        }

        /// <summary>
        /// クラスの内容を再読み込みします。
        /// </summary>
        /// <param name="inConnection">DB接続</param>
        /// <remarks>
        /// コネクション管理機能は数回リトライします。
        /// データが見つからない場合はテーブルの状態が期待していない状態に成っているためエラーを出力します
        /// </remarks>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            // Like Refresh, but uses the locking lookup, which throws UserException when the
            // connection is not in a transaction.
            TBLINIData tTBLINIData = TBLINIData.GetTBLINIDataWithLock(m_INIDataID, inConnection);
            if (tTBLINIData == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }

            SetRefresh(tTBLINIData);
        }

        /// <summary>
        /// クラスの内容をチェック付きで再読み込みします。
        /// </summary>
        /// <param name="inConnection">DB接続</param>
        /// <returns>再読み込みできた場合はtrue、バージョン違い等でできなかった場合はfalse</returns>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            // Returns false instead of throwing when the row is gone.
            TBLINIData tTBLINIData = TBLINIData.GetTBLINIData(m_INIDataID, inConnection);
            if (tTBLINIData == null)
            {
                return false;
            }

            //チェック処理
            if (m_UpdateCount != tTBLINIData.UpdateCount)
            {
                return false;
            }
            SetRefresh(tTBLINIData);
            return true;
        }

        /// <summary>
        /// クラスの内容をチェック付きで再読み込みします。
        /// </summary>
        /// <param name="inConnection">DB接続</param>
        /// <returns>再読み込みできた場合はtrue、バージョン違い等でできなかった場合はfalse</returns>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            // Locking form of RefreshWithCheck. It has the same false results, plus the
            // transaction requirement of the locking lookup.
            TBLINIData tTBLINIData = TBLINIData.GetTBLINIDataWithLock(m_INIDataID, inConnection);
            if (tTBLINIData == null)
            {
                return false;
            }

            //チェック処理
            if (m_UpdateCount != tTBLINIData.UpdateCount)
            {
                return false;
            }

            SetRefresh(tTBLINIData);
            return true;
        }

        /// <summary>
        /// 渡されたパラメータでメンバ変数を更新
        /// </summary>
        /// <param name="inTBLINIData">再読込データ</param>
        private void SetRefresh(TBLINIData inTBLINIData)
        {
            // Copies every persisted field and then calls SetValue, mirroring SetRecord from a
            // reader. The recover snapshots are not touched.
            m_INIDataID = inTBLINIData.INIDataID;
            m_INIStoreID = inTBLINIData.INIStoreID;
            m_GenCD = inTBLINIData.GenCD;
            m_INIData = inTBLINIData.INIData;
            m_DeployedTime = inTBLINIData.DeployedTime;

            m_CreateTime = inTBLINIData.CreateTime;
            m_UpdateTime = inTBLINIData.UpdateTime;
            m_UpdateCount = inTBLINIData.UpdateCount;

            SetValue();
        }
        #endregion //Refresh

        #region encoded object
        /// <summary>
        /// コンストラクタ（EncodedObjectからの復元）
        /// </summary>
        /// <param name="inEncodedObject">エンコード情報</param>
        /// <returns></returns>
        public TBLINIData_Base(string inEncodedObject)
        {
            // This constructor has no base(inReader) call, so it uses the parameterless DBTableSQL
            // constructor and then decodes the string.
            SetInterface(InsertSQL, UpdateSQL, DeleteSQL, ClearRecord, RecoverMethod);

            Clear();
            SetRecord(inEncodedObject);
        }

        /// <summary>
        /// エンコード情報の取得（文字列）
        /// </summary>
        /// <returns>モデルを現す文字列</returns>
        public virtual string EncodedObject
        {
            // The getter encodes the current fields and the setter decodes into them, so a round
            // trip reproduces the persisted fields and the key.
            get { return GetRecord(); }
            set { SetRecord(value); }
        }

        /// <summary>
        /// エンコード情報の取得（文字列）
        /// </summary>
        /// <returns>モデルを現す文字列</returns>
        private string GetRecord()
        {
            GetValue();

            // Eight slots in a fixed order. SetRecord(string) reads the same indices, so adding a
            // field means changing both methods and the slot count.
            BSTRX tBSTRX = new BSTRX(8);

            tBSTRX[0] = m_INIDataID;
            tBSTRX[1] = m_INIStoreID;
            tBSTRX[2] = m_GenCD;
            // INIData is Base64-extension encoded inside its own slot and decoded with the
            // matching converter in SetRecord.
            tBSTRX[3] = ConvertMethod.String2Base64Extension(m_INIData);
            tBSTRX[4] = m_DeployedTime.SaveDateTimeWithMillisec;

            tBSTRX[5] = m_CreateTime.SaveDateTimeWithMillisec;
            tBSTRX[6] = m_UpdateTime.SaveDateTimeWithMillisec;
            tBSTRX[7] = m_UpdateCount.ToString();

            return tBSTRX.Base64Extension;
        }

        /// <summary>
        /// エンコード情報からメンバのバインド
        /// </summary>
        /// <param name="inBase64">エンコード化文字列</param>
        private void SetRecord(string inBase64)
        {
            // Expects the layout written by GetRecord. int.Parse on slot 7 throws if that slot is
            // not an integer.
            BSTRX tBSTRX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);

            m_INIDataID = tBSTRX[0];
            m_INIStoreID = tBSTRX[1];
            m_GenCD = tBSTRX[2];
            m_INIData = ConvertMethod.Base64Extension2String(tBSTRX[3]);
            // Times are rebuilt from the millisecond-precision strings GetRecord saved.
            m_DeployedTime = new UTCDateTime(tBSTRX[4]);

            m_CreateTime = new UTCDateTime(tBSTRX[5]);
            m_UpdateTime = new UTCDateTime(tBSTRX[6]);
            m_UpdateCount = int.Parse(tBSTRX[7]);

            // SetValue runs last, as in the reader path, so subclass state follows the decoded
            // fields.
            SetValue();

        }
        #endregion //encoded object

        #region Read property
        /// <summary>
        /// プロパティ：INIデータ主キー
        /// </summary>
        public virtual string INIDataID
        {
            get { return m_INIDataID; }
        }

        /// <summary>
        /// プロパティ：INI保存データ主キー
        /// </summary>
        public virtual string INIStoreID
        {
            get { return m_INIStoreID; }
            // INIStoreID and GenCD can only be set inside the assembly, while INIData and
            // DeployedTime are public. The key, timestamps and UpdateCount change only through the
            // SQL builders, SetRecord, the recover method or a refresh.
            internal set { m_INIStoreID = value; }
        }

        /// <summary>
        /// プロパティ：世代コード
        /// </summary>
        public virtual string GenCD
        {
            get { return m_GenCD; }
            internal set { m_GenCD = value; }
        }

        /// <summary>
        /// プロパティ：INI
        /// </summary>
        public virtual string INIData
        {
            get { return m_INIData; }
            set { m_INIData = value; }
        }

        /// <summary>
        /// プロパティ：本線展開日時
        /// </summary>
        public virtual UTCDateTime DeployedTime
        {
            get { return m_DeployedTime; }
            set { m_DeployedTime = value; }
        }

        /// <summary>
        /// プロパティ：作成日時
        /// </summary>
        public virtual UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        }

        /// <summary>
        /// プロパティ：更新日時
        /// </summary>
        public virtual UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        }

        /// <summary>
        /// プロパティ：更新回数
        /// </summary>
        public virtual int UpdateCount
        {
            get { return m_UpdateCount; }
        }
        #endregion //Read property

    }
}
