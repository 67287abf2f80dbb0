/*
 * Maps rows of table B02T to Azure application records and back. TBLAzureApplication_Base holds
 * the common columns and registers its insert, update, delete, clear and recover callbacks with
 * DBTableSQL in every constructor. It fills itself from a database reader, from an EncodedObject
 * string or from another instance on refresh. TBLAzureApplication packs its four editable
 * properties into the single Information column: GetValue runs before any SQL or encoding is
 * built, and SetValue runs after every load, so the properties follow Information. Updates and
 * deletes are guarded by the update counter, and the static Get methods turn DBTableSQL.GetTBL
 * results into typed instances.
 */
using lorrevia.com.Bridge.DB;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// Azureアプリケーション 
    /// </summary>
    public class TBLAzureApplication
        : TBLAzureApplication_Base
    {
        #region Constructor
        
        /// <summary>初期コンストラクタ</summary> 
        public TBLAzureApplication() : base()
        { 
            // none  
        }
        
        /// <summary>
        /// Builds an instance from the current reader row; the base constructor reads the columns
        /// and then calls the overridden SetValue, so the four properties are already filled when
        /// this body runs.
        /// </summary>
        public TBLAzureApplication(DBReaderBase inReader) : base(inReader)
        {
            // none
        }     
               
        /// <summary>
        /// Rebuilds an instance from a string produced by EncodedObject; the base decodes the seven
        /// fields and then calls SetValue to unpack Information.
        /// </summary>
        public TBLAzureApplication(string inEncodedObject) : base(inEncodedObject)
        {
            // none 
        }

        #endregion
        
        #region Method  

        /// <summary>
        /// 値の初期化
        /// </summary>
        protected override void ClearValue()
        {
            // Called from ClearRecord on every Clear and whenever Information is empty, so a
            // record with no stored details has four empty strings rather than null.
            ApplicationID = string.Empty;
            DirectoryID = string.Empty;
            CredentialPassword = string.Empty;
            ClientSecret = string.Empty;
        }

        /// <summary>
        /// データ格納テクスト変換
        /// </summary>
        protected override void GetValue()
        {
            // Four slots, one per property; the slot order here must match the indexes read back
            // in SetValue, or values land in the wrong property.
            BSTRX bSTRX = new BSTRX(4);
            // 値詰め
            bSTRX[0] = ApplicationID;
            bSTRX[1] = DirectoryID;
            bSTRX[2] = CredentialPassword;
            // Only the client secret goes through ClientSecretEncoder, whose key is built from
            // AzureApplicationID and CredentialPassword, so both must already hold their final
            // values when this runs.
            bSTRX[3] = ClientSecretEncoder.Encode(ClientSecret);

            // Information格納
            Information = bSTRX.Base64Extension;
        }

        /// <summary>
        /// 保存用（編集フィールド）格納
        /// </summary>
        protected override void SetValue()
        {
            // An empty Information column, as in a fresh record or a row saved without details,
            // cannot be split into four slots, so the properties are reset instead.
            if(Information.Length == 0)
            {
                ClearValue();
                return;
            }
            // 値が存在する場合
            // Information取得
            BSTRX bSTRX = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);

            // 値設定
            ApplicationID = bSTRX[0];
            DirectoryID = bSTRX[1];
            // CredentialPassword must be set before the next line, because ClientSecretEncoder
            // reads it to build the key that decodes slot 3; swapping these two lines would decode
            // with the previous password.
            CredentialPassword = bSTRX[2];
            ClientSecret = ClientSecretEncoder.Decode(bSTRX[3]);
        }
        #endregion
        #region Prop
        /// <summary>
        /// ApplicationID, DirectoryID, CredentialPassword and ClientSecret live only in this object
        /// and reach the database through GetValue, which packs them into Information before each
        /// insert, update, delete or EncodedObject read.
        /// </summary>
        public string ApplicationID { get; set; }

        public string DirectoryID { get; set; }

        public string CredentialPassword { get; set; }

        public string ClientSecret { get; set; }

        /// <summary>
        /// A new encoder is created on every access from the record's AzureApplicationID,
        /// CredentialPassword and a fixed suffix; changing either value between saving and loading
        /// makes a stored secret decode with a different key.
        /// </summary>
        private CryptoP2 ClientSecretEncoder => new CryptoP2(this.AzureApplicationID + this.CredentialPassword + "CLIENT_SECRET_KEY_PLACEHOLDER");

        #endregion

        #region Get
            #region　テーブル取得
            /// <summary>
            /// Azureアプリケーションリスト取得
            /// TBLAzureApplicationの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLAzureApplicationの配列</returns>
            public static TBLAzureApplication[] GetTBLAzureApplications(string inSelect, DBConnectionBase inConnection)
            {
                // GetTBL runs the given SELECT and builds one TBLAzureApplication per row through
                // Creator; doGetTBLAzureApplications only casts them into a typed array.
                return doGetTBLAzureApplications(DBTableSQL.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// Azureアプリケーションリスト取得
            /// TBLAzureApplicationの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLAzureApplicationの配列</returns>
            public static TBLAzureApplication[] GetTBLAzureApplications(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
            {
                // Same as the overload above, with the command timeout passed through to GetTBL.
                return doGetTBLAzureApplications(DBTableSQL.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator),inCommandTimeout));
            }
            /// <summary>
            /// Azureアプリケーション取得
            /// TBLAzureApplicationを返します。
            /// </summary>
            /// <param name="inPrimaryKey">AzureアプリケーションID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLAzureApplicationクラスのインスタンス</returns>
            public static TBLAzureApplication GetTBLAzureApplication(string inPrimaryKey, DBConnectionBase inConnection)
            {
                // Fills the shared c_UniqueSelect template with table B02T, its key column B02000
                // and the key formatted by SetDBString.
                return doGetTBLAzureApplication(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "B02T", "B02000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// Azureアプリケーション取得
            /// TBLAzureApplicationを返します。
            /// </summary>
            /// <param name="inPrimaryKey">AzureアプリケーションID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLAzureApplicationクラスのインスタンス</returns>
            public static TBLAzureApplication GetTBLAzureApplication(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
            {
                return doGetTBLAzureApplication(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "B02T", "B02000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
            }
            /// <summary>
            /// Azureアプリケーション取得（排他つき）
            /// TBLAzureApplicationを返します。
            /// </summary>
            /// <param name="inPrimaryKey">AzureアプリケーションID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLAzureApplicationクラスのイスタンス</returns>
            public static TBLAzureApplication GetTBLAzureApplicationWithLock(string inPrimaryKey, DBConnectionBase inConnection)
            {
                // Locking reads are only allowed inside a transaction; without one this throws
                // UserException before any query runs.
                if (inConnection.InTransaction == false)
                {
                    throw new UserException("Transaction Error");
                }
                // c_UniqueSelectLock takes the same table, key column and value as the unlocked
                // form.
                return doGetTBLAzureApplication(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "B02T", "B02000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// Azureアプリケーション取得（排他つき）
            /// TBLAzureApplicationを返します。
            /// </summary>
            /// <param name="inPrimaryKey">AzureアプリケーションID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLAzureApplicationクラスのイスタンス</returns>
            public static TBLAzureApplication GetTBLAzureApplicationWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
            {
                if (inConnection.InTransaction == false)
                {
                    throw new UserException("Transaction Error");
                }
                return doGetTBLAzureApplication(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "B02T", "B02000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
            }
            /// <summary>
            /// Azureアプリケーションリスト取得(開始行指定)
            /// TBLAzureApplicationの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inRowNumber">取得数(指定行以下切り捨て)</param>
            /// <param name="inOffset">取得開始行(１以上)</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLAzureApplicationの配列</returns>
            public static TBLAzureApplication[] GetTBLAzureApplicationsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
            {
                // Passes the row count and start row to GetTBL, which does the paging; the typed
                // conversion is the same as for the unpaged lists.
                return doGetTBLAzureApplications(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// Azureアプリケーションリスト取得(開始行指定)
            /// TBLAzureApplicationの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inRowNumber">取得数(指定行以下切り捨て)</param>
            /// <param name="inOffset">取得開始行(１以上)</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLAzureApplicationの配列</returns>
            public static TBLAzureApplication[] GetTBLAzureApplicationsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
            {
                return doGetTBLAzureApplications(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
            }
            /// <summary>
            /// TBLAzureApplication生成
            /// </summary>
            /// <param name="inTableBases">DBTableBase</param>
            /// <returns>TBLAzureApplicationインスタンス</returns>
            private static TBLAzureApplication[] doGetTBLAzureApplications(DBTableBase[] inTableBases)
            {
                // Each element is cast to TBLAzureApplication, which holds because every caller
                // passes Creator, and Creator only creates this type; an empty input gives an
                // empty array.
                List<TBLAzureApplication> list = new List<TBLAzureApplication>();
                foreach (DBTableBase tableBase in inTableBases)
                {
                    list.Add((TBLAzureApplication)tableBase);
                }
                return (list.ToArray());
            }
            /// <summary>
            /// TBLAzureApplication生成
            /// </summary>
            /// <param name="inTableBases">DBTableBase</param>
            /// <returns>TBLAzureApplicationインスタンス</returns>
            private static TBLAzureApplication doGetTBLAzureApplication(DBTableBase[] inTableBases)
            {
                // Zero rows, or more than one row for the key, both yield null, so callers such as
                // Refresh treat them alike as not found.
                if (inTableBases.Length == 1)
                {
                    return ((TBLAzureApplication)inTableBases[0]);
                }
                return null;
            }
            /// <summary>
            /// TBLAzureApplication生成用
            /// </summary>
            /// <param name="inReader">Reader</param>
            /// <returns>インスタンス</returns>
            private static TBLAzureApplication Creator(DBReaderBase inReader)
            {
                // Handed to GetTBL as the NewObjectDelegate, so each row is read through the
                // reader constructor.
                return new TBLAzureApplication(inReader);
            }
            #endregion
        #endregion

        #region Set

        #endregion
    }

    /// <summary>
    /// Azureアプリケーション(Base) 
    /// </summary>
    public class TBLAzureApplication_Base : DBTableSQL
    {
        #region Local
        /// <summary>
        /// The three m_Recover fields hold the count and timestamps taken just before each SQL
        /// build, for RecoverMethod to restore.
        /// </summary>
        private int m_RecoverUpCount;
        private UTCDateTime m_RecoverCreateDate;
        private UTCDateTime m_RecoverUpDateDate;
        /// <summary>
        /// Primary key in column B02000; it has no setter and is given a new GUID by ClearRecord,
        /// or loaded from a row, an EncodedObject or a refresh.
        /// </summary>
        private string m_AzureApplicationID;
        private string m_DisplayName;
        private string m_OwnerID;
        /// <summary>
        /// Raw text of column B02801; derived classes pack their own fields into it through
        /// GetValue and unpack them through SetValue.
        /// </summary>
        private string m_Information;
        private UTCDateTime m_CreateTime;
        private UTCDateTime m_UpdateTime;
        private int m_UpdateCount;
        #endregion

        #region Constructor
        /// <summary>初期コンストラクタ</summary>
        public TBLAzureApplication_Base()
        {
            // Every constructor registers the same five callbacks before calling Clear, so
            // DBTableSQL builds SQL and resets or restores this record through the overridable
            // methods.
            SetInterface(new DBCallBackDelegate(InsertSQL),
                         new DBCallBackDelegate(UpdateSQL),
                         new DBCallBackDelegate(DeleteSQL),
                         new ClearCallBackDelegate(ClearRecord),
                         new RecoverCallBackDelegate(RecoverMethod));
            Clear();
        }

       /// <summary>Reader初期コンストラクタ</summary>
        /// <param name="inReader">Reader</param>
        public TBLAzureApplication_Base(DBReaderBase inReader) : base(inReader)
        {
            SetInterface(new DBCallBackDelegate(InsertSQL),
                         new DBCallBackDelegate(UpdateSQL),
                         new DBCallBackDelegate(DeleteSQL),
                         new ClearCallBackDelegate(ClearRecord),
                         new RecoverCallBackDelegate(RecoverMethod));
            Clear();
            // Clear runs first so every field has a value, then the reader row overwrites them;
            // SetRecord ends with SetValue, which in a derived class runs before that class's
            // constructor body.
            SetRecord(inReader);
        }
        #endregion

        #region Method
        /// <summary>
        /// 値の初期化
        /// </summary>
        protected virtual void ClearRecord()
        {
            // Each cleared record gets a fresh GUID as its key, so a new record can be inserted
            // without assigning an ID; loading a row later replaces it.
            m_AzureApplicationID = GUID.GetGUID();
            m_DisplayName = string.Empty;
            m_OwnerID = string.Empty;
            m_Information = string.Empty;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            // 値の初期化をする
            ClearValue();
        }

        /// <summary>
        /// 新規登録用SQl
        /// </summary>
        /// <returns>SQL文字列</returns>
        protected virtual string InsertSQL()
        {
            // 値の格納
            GetValue();

            // 作成日の保存
            m_RecoverUpCount = m_UpdateCount;
            // New UTCDateTime objects are built before the timestamps are overwritten below, so
            // the snapshot keeps the old values.
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // 新規登録日の取得
            m_CreateTime = UTCDateTime.NowDateTime;
            // CreateTime and UpdateTime start equal on insert, and the count keeps its current
            // value, which is 0 for a cleared record.
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            // ここから登録用SQL文作成

            return "INSERT INTO B02T" +
                   " (B02000,B02001,B02101,B02801,B02901,B02902,B02903)" +
                   " VALUES (" +
                   DBTableSQL.SetDBString(m_AzureApplicationID) + "," +
                   DBTableSQL.SetDBString(ConvertMethod.String2Base64Extension_UTF8_Sort(m_DisplayName)) + "," +
                   DBTableSQL.SetDBString(m_OwnerID) + "," +
                   DBTableSQL.SetDBString(m_Information) + "," +
                   DBTableSQL.SetDBUTCDateTime(m_CreateTime) + "," +
                   DBTableSQL.SetDBUTCDateTime(m_UpdateTime) + "," +
                   DBTableSQL.SetDBInt(m_UpdateCount) + ")";
        }

        /// <summary>
        /// 更新用SQl
        /// </summary>
        /// <returns>SQL文字列</returns>
        protected virtual string UpdateSQL()
        {
            // 値の格納
            GetValue();

            // 作成日の保存
            m_RecoverUpCount = m_UpdateCount;
            // Same snapshot as in InsertSQL, taken before the count and UpdateTime change.
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // 更新日の取得
            m_UpdateCount++;
            // Example: a record read with count 3 saves 3 as m_RecoverUpCount and writes B02903=4
            // WHERE B02903=3, so the update matches no row if another writer has already raised
            // the count.
            m_UpdateTime = UTCDateTime.NowDateTime;

            // 更新用SQL文作成
            return "UPDATE B02T" +
                   " SET B02001=" + DBTableSQL.SetDBString(ConvertMethod.String2Base64Extension_UTF8_Sort(m_DisplayName)) + "," +
                   "B02101=" + DBTableSQL.SetDBString(m_OwnerID) + "," +
                   "B02801=" + DBTableSQL.SetDBString(m_Information) + "," +
                   "B02901=" + DBTableSQL.SetDBUTCDateTime(m_CreateTime) + "," +
                   "B02902=" + DBTableSQL.SetDBUTCDateTime(m_UpdateTime) + "," +
                   "B02903=" + DBTableSQL.SetDBInt(m_UpdateCount) +
                   " WHERE B02000 = " + DBTableSQL.SetDBString(m_AzureApplicationID) + " AND B02903 = " + DBTableSQL.SetDBInt(m_RecoverUpCount);
        }

        /// <summary>
        /// データ削除用SQL
        /// </summary>
        /// <returns>SQL文字列</returns>
        protected virtual string DeleteSQL()
        {

            // 値の格納
            GetValue();

            // 作成日の保存
            m_RecoverUpCount = m_UpdateCount;
            // The count is raised even though the row is removed; the WHERE clause still uses the
            // pre-increment value, so the delete only hits the row version that was read.
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);

            // 更新日の取得
            m_UpdateCount++;
            // 削除用SQL文作成
            return "DELETE FROM B02T " +
                   " WHERE B02000 = " + DBTableSQL.SetDBString(m_AzureApplicationID) + " AND B02903 = " + DBTableSQL.SetDBInt(m_RecoverUpCount);
        }

        /// <summary>
        /// Reserder取込用
        /// </summary>
        /// <param name="inReader">Reader</param>
        protected virtual void SetRecord(DBReaderBase inReader)
        {
            // 取り込み
            m_AzureApplicationID = inReader.GetDBString("B02000");
            // DisplayName is stored in the form written by String2Base64Extension_UTF8_Sort and
            // decoded here; the other text columns are used as stored.
            m_DisplayName = ConvertMethod.Base64Extension2String(inReader.GetDBString("B02001"));
            m_OwnerID = inReader.GetDBString("B02101");
            m_Information = inReader.GetDBString("B02801");
            m_CreateTime = inReader.GetDBUTCDateTime("B02901");
            m_UpdateTime = inReader.GetDBUTCDateTime("B02902");
            m_UpdateCount = inReader.GetDBInt("B02903");
            // 保存用編集フィールド格納
            SetValue();
        }

        /// <summary>
        /// 保存用（編集フィールド）格納
        /// </summary>
        protected virtual void SetValue()
        {
            // none  
        }

        /// <summary>
        /// データ格納テクスト変換
        /// </summary>
        protected virtual void GetValue()
        {
            // none  
        }

        /// <summary>
        /// 値の初期化
        /// </summary>
        protected virtual void ClearValue()
        {
            // none  
        }

        /// <summary>
        /// Recover方法の記述
        /// </summary>
        protected virtual void RecoverMethod()
        {
            // Puts back the count and timestamps saved by the last InsertSQL, UpdateSQL or
            // DeleteSQL; DisplayName, OwnerID and Information are not restored.
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }

       /// <summary>
        /// 排他無し再取得
        /// </summary>
        /// <param name="inConnection">データベースコネクション</param>
        public virtual void Refresh(DBConnectionBase inConnection)
        {
            // Reads the row by this record's key without a lock and throws UserException when it
            // is missing, leaving this object unchanged.
            TBLAzureApplication tablYYYY = TBLAzureApplication.GetTBLAzureApplication(this.AzureApplicationID, inConnection);
            if (tablYYYY == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(tablYYYY);
        }

        /// <summary>
        /// 排他付再取得
        /// </summary>
        /// <param name="inConnection">データベースコネクション</param>
        public virtual void RefreshWithLock(DBConnectionBase inConnection)
        {
            // Same as Refresh, but reads with the locking select, so it also throws when the
            // connection has no transaction.
            TBLAzureApplication tablYYYY = TBLAzureApplication.GetTBLAzureApplicationWithLock(this.AzureApplicationID, inConnection);
            if (tablYYYY == null)
            {
                throw new UserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(tablYYYY);
        }

        /// <summary>
        /// 排他無し再取得（チェック付）
        /// </summary>
        /// <param name="inConnection">データベースコネクション</param>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection)
        {
            TBLAzureApplication tablYYYY = TBLAzureApplication.GetTBLAzureApplication(this.AzureApplicationID, inConnection);
            if (tablYYYY == null)
            {
                return (false);
            }
            // A differing count means the row changed since this object read it, and the method
            // returns false without copying. Example: local count 2, stored count 3 gives false.
            if (this.UpdateCount != tablYYYY.UpdateCount)
            {
                return (false);
            }
            SetRefresh(tablYYYY);
            return (true);
        }

        /// <summary>
        /// 排他付再取得（チェック付）
        /// </summary>
        /// <param name="inConnection">データベースコネクション</param>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection)
        {
            // Locking counterpart of RefreshWithCheck with the same two false cases; it still
            // throws when no transaction is open.
            TBLAzureApplication tablYYYY = TBLAzureApplication.GetTBLAzureApplicationWithLock(this.AzureApplicationID, inConnection);
            if (tablYYYY == null)
            {
                return (false);
            }
            if (this.UpdateCount != tablYYYY.UpdateCount)
            {
                return (false);
            }
            SetRefresh(tablYYYY);
            return (true);
        }

        /// <summary>
        /// 値の再取込
        /// </summary>
        /// <param name="inTBLAzureApplication">Azureアプリケーション格納クラスのインスタンス</param>
        private void SetRefresh(TBLAzureApplication inTBLAzureApplication)
        {
            //値の取り込み
            m_AzureApplicationID = inTBLAzureApplication.AzureApplicationID;
            // Fields come from an already loaded instance, so DisplayName is already decoded;
            // SetValue then rebuilds the derived properties from the new Information.
            m_DisplayName = inTBLAzureApplication.DisplayName;
            m_OwnerID = inTBLAzureApplication.OwnerID;
            m_Information = inTBLAzureApplication.Information;
            m_CreateTime = inTBLAzureApplication.CreateTime;
            m_UpdateTime = inTBLAzureApplication.UpdateTime;
            m_UpdateCount = inTBLAzureApplication.UpdateCount;

            // 値の更新処理
            SetValue();
        }

        #endregion
        #region Open - ReOpen
        /// <summary>初期コンストラクタ</summary>
        /// <param name="inEncodedObject">EncodedObject形式格納変数</param>
        public TBLAzureApplication_Base(string inEncodedObject)
        {
            // Clear first gives a fresh GUID and defaults, then SetRecord(string) overwrites every
            // field from the encoded string.
            SetInterface(new DBCallBackDelegate(InsertSQL),
                         new DBCallBackDelegate(UpdateSQL),
                         new DBCallBackDelegate(DeleteSQL),
                         new ClearCallBackDelegate(ClearRecord),
                         new RecoverCallBackDelegate(RecoverMethod));
            Clear();
            SetRecord(inEncodedObject);
        }
        #endregion

        #region 通信時ｵﾌﾞｼﾞｪｸﾄ化
        
        #region Method
        /// <summary>EncodedObject形式値取込・取出</summary>
        /// <exception cref="System.ArgumentException">EncodedObject形式が一致しない場合</exception>
        public virtual string EncodedObject
        {
            // Reading calls GetValue first, so pending property edits in a derived class are
            // packed into Information before encoding; writing replaces every field and calls
            // SetValue.
            get { return GetRecord(); }
            set { SetRecord(value); }
        }
        /// <summary>EncodedObject形式取出用</summary>
        /// <returns>EncodedObject形式格納Base64文字列</returns>
        private string GetRecord()
        {
            // 値の格納
            GetValue();
            // Seven slots in a fixed order that SetRecord(string) reads back by index; DisplayName
            // is kept as plain text here, unlike in the database column.
            BSTRX bSTRX = new BSTRX(7);
            // 値の格納
            bSTRX[0] = m_AzureApplicationID;
            bSTRX[1] = m_DisplayName;
            bSTRX[2] = m_OwnerID;
            bSTRX[3] = m_Information;
            // Timestamps keep milliseconds and are parsed back by the UTCDateTime string
            // constructor.
            bSTRX[4] = m_CreateTime.SaveDateTimeWithMillisec;
            bSTRX[5] = m_UpdateTime.SaveDateTimeWithMillisec;
            bSTRX[6] = m_UpdateCount.ToString();
            return bSTRX.Base64Extension;
        }

        /// <summary>EncodedObject形式取込用</summary>
        /// <param name="inBase64">EncodedObject形式格納Base64文字列</param>
        /// <exception cref="System.ArgumentException">EncodedObject形式が一致しない場合</exception>
        /// <exception cref="System.ArgumentNullException">inBase64 が指定されていない場合。</exception>
        /// <exception cref="System.FormatException">inBase64 の長さが 4 で割り切れない場合。または、inBase64 に検出された文字が、Base-64 数字の一部でない場合。</exception>
        private void SetRecord(string inBase64)
        {
            // Base64文字列よりデータテーブル
            BSTRX bSTRX = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            // 値の取得
            m_AzureApplicationID = bSTRX[0];
            m_DisplayName = bSTRX[1];
            m_OwnerID = bSTRX[2];
            m_Information = bSTRX[3];
            m_CreateTime = new UTCDateTime(bSTRX[4]);
            m_UpdateTime = new UTCDateTime(bSTRX[5]);
            // int.Parse throws if slot 6 does not hold a whole number.
            m_UpdateCount = int.Parse(bSTRX[6]);

            // 値の再格納
            SetValue();
        }

        #endregion
        #endregion

        #region Prop

        /// <summary>AzureアプリケーションID</summary>
        public virtual string AzureApplicationID
        {
            // Read-only: the key changes only through ClearRecord, a load or a refresh.
            get { return m_AzureApplicationID; }
        } 
        /// <summary>表示名</summary>
        public virtual string DisplayName
        {
            get { return m_DisplayName; }
            set { m_DisplayName = value; }
        } 
        /// <summary>オーナー</summary>
        public virtual string OwnerID
        {
            get { return m_OwnerID; }
            set { m_OwnerID = value; }
        } 
        /// <summary>詳細データ</summary>
        protected virtual string Information
        {
            // Protected so that only derived classes read and write the packed details directly.
            get { return m_Information; }
            set { m_Information = value; }
        } 
        /// <summary>作成日時</summary>
        public virtual UTCDateTime CreateTime
        {
            get { return m_CreateTime; }
        } 
        /// <summary>更新日時</summary>
        public virtual UTCDateTime UpdateTime
        {
            get { return m_UpdateTime; }
        } 
        /// <summary>更新回数</summary>
        public virtual int UpdateCount
        {
            // Raised by UpdateSQL and DeleteSQL, and compared in their WHERE clauses and in the
            // refresh checks.
            get { return m_UpdateCount; }
        } 
        #endregion
    }
}
