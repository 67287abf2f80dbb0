/*
 * Manages a D01T INI store record and the generations of INI text kept for it in D02T through
 * TBLINIData. Finders look up a store by owner plus upper-cased store code, or by owner plus store
 * ID, optionally under an exclusive table lock. SaveAsNewGeneration,
 * SaveAsNewGenerationFromStaging and SaveAsStaging each require an open transaction, write a D02T
 * row, and then insert or update the store itself according to IsNewRecord. New generations get a
 * numeric GenCD from GetGenCD, which table-locks D02T, prunes the oldest generations beyond
 * MaxGenCount and keeps codes strictly increasing.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.DB;


namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// INIStore テーブル クラス
    /// </summary>
    public class TBLINIStore : TBLINIStore_Base
    {
        #region メンバ
        private bool m_IsNewRecord;
        #endregion

        #region 操作メソッド

        /// <summary>
        /// レコード検索
        /// </summary>
        /// <param name="inStoreDBConnect"></param>
        /// <param name="inOwnerID"></param>
        /// <param name="inINIStoreCD"></param>
        /// <returns></returns>
        public static TBLINIStore FindTBLINIStore(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreCD)
        {
            // The code is upper-cased to match the GetValue override, which upper-cases INIStoreCD
            // before it is written.
            inINIStoreCD = inINIStoreCD.ToUpper();

            var tTBLINIStores = GetTBLINIStores(
                String.Format(
                    "Select * From D01T Where D01001 = {0} and D01101 = {1}",
                    DBTableSQLBase.SetDBString(inOwnerID),
                    DBTableSQLBase.SetDBString(inINIStoreCD)
                ),
                inStoreDBConnect
            );

            // If several rows match, the first one returned is taken. The query has no ORDER BY,
            // so which row that is is not fixed.
            if (tTBLINIStores.Length == 0)
            {
                return null;
            }
            else
            {
                return tTBLINIStores[0];
            }
        }

        /// <summary>
        /// レコード検索
        /// </summary>
        /// <param name="inStoreDBConnect"></param>
        /// <param name="inOwnerID"></param>
        /// <param name="inINIStoreCD"></param>
        /// <returns></returns>
        public static TBLINIStore FindTBLINIStore_With_Tablockx(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreCD)
        {
            // TABLOCKX is a SQL Server hint that takes an exclusive lock on D01T. Inside a
            // transaction, the lock is held until the transaction ends, so other readers and
            // writers of D01T wait.
            inINIStoreCD = inINIStoreCD.ToUpper();

            var tTBLINIStores = GetTBLINIStores(
                String.Format(
                    "Select * From D01T with (TABLOCKX) Where D01001 = {0} and D01101 = {1}",
                    DBTableSQLBase.SetDBString(inOwnerID),
                    DBTableSQLBase.SetDBString(inINIStoreCD)
                ),
                inStoreDBConnect
            );

            if (tTBLINIStores.Length == 0)
            {
                return null;
            }
            else
            {
                return tTBLINIStores[0];
            }
        }

        /// <summary>
        /// ﾚｺｰﾄﾞ検索
        /// </summary>
        /// <param name="inStoreDBConnect"></param>
        /// <param name="inOwnerID"></param>
        /// <param name="inINIStoreID"></param>
        /// <returns></returns>
        public static TBLINIStore FindTBLINIStore_INIStoreID(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreID)
        {
            // Matches on store ID and owner together, so an ID that belongs to another owner
            // returns null.
            var tTBLINIStores = GetTBLINIStores(
                String.Format(
                    "Select * From D01T Where D01000 = {0} and D01001 = {1}",
                    DBTableSQLBase.SetDBString(inINIStoreID),
                    DBTableSQLBase.SetDBString(inOwnerID)
                ),
                inStoreDBConnect
            );

            if (tTBLINIStores.Length == 0)
            {
                return null;
            }
            else
            {
                return tTBLINIStores[0];
            }
        }

        /// <summary>
        /// レコード検索
        /// </summary>
        /// <param name="inStoreDBConnect"></param>
        /// <param name="inOwnerID"></param>
        /// <param name="inINIStoreID"></param>
        /// <returns></returns>
        public static TBLINIStore FindTBLINIStore_INIStoreID_With_Tablockx(StoreDBConnect inStoreDBConnect, string inOwnerID, string inINIStoreID)
        {
            // Same lookup as FindTBLINIStore_INIStoreID, under an exclusive D01T table lock.
            var tTBLINIStores = GetTBLINIStores(
                String.Format(
                    "Select * From D01T with (TABLOCKX) Where D01000 = {0} and D01001 = {1}",
                    DBTableSQLBase.SetDBString(inINIStoreID),
                    DBTableSQLBase.SetDBString(inOwnerID)
                ),
                inStoreDBConnect
            );

            if (tTBLINIStores.Length == 0)
            {
                return null;
            }
            else
            {
                return tTBLINIStores[0];
            }
        }

        /// <summary>
        /// 新しくINIの世代保存を行います。
        /// </summary>
        /// <param name="inStoreDBConnect">接続情報</param>
        /// <param name="inINIData">保存するINIDATA</param>
        public void SaveAsNewGeneration(StoreDBConnect inStoreDBConnect, string inINIData)
        {
            // Every write below, together with GetGenCD's table lock and pruning, happens in the
            // caller's transaction, so they commit or roll back together.
            if (!inStoreDBConnect.InTransaction)
            {
                throw new UserException("Not Transaction");
            }

            TBLINIData tData = new TBLINIData();


            tData.INIStoreID = this.INIStoreID;
            // GetGenCD locks D02T and prunes old generations before the new row is inserted, so
            // the numbering sees a stable set of rows.
            tData.GenCD = GetGenCD(inStoreDBConnect);
            tData.INIData = inINIData;
            tData.DeployedTime = UTCDateTime.NowDateTime;

            // Insert goes through TBLINIData.InsertSQL, so invalid INI text throws UserException
            // before the store record is written.
            tData.Insert(inStoreDBConnect);

            // The store points at the newly inserted generation as its current one.
            this.CurrentINIDataID = tData.INIDataID;

            doINIStoreUpdate(inStoreDBConnect);

        }


        private void doINIStoreUpdate(StoreDBConnect inStoreDBConnect)
        {
            // IsNewRecord chooses between INSERT and UPDATE. It is cleared only after Insert
            // returns, so later saves update the existing row.
            if (IsNewRecord)
            {
                Insert(inStoreDBConnect);
                IsNewRecord = false;
            }
            else
            {
                Update(inStoreDBConnect);
            }
        }

        private string GetGenCD(StoreDBConnect inStoreDBConnect)
        {
            //バッティング防止のためD02Tをテーブルロック
            TBLINIData[] tINIData = TBLINIData.GetTBLINIDatas(String.Format(
                "Select * From D02T with (TABLOCKX) Where D02001 = {0} and D02101 < {1} Order by D02101",
                DBTableSQLBase.SetDBString(this.INIStoreID),
                DBTableSQLBase.SetDBString(TBLINIData.c_Staging)
            ), inStoreDBConnect);

            // Rows come back in ascending D02101 order, oldest first. Enough of the oldest are
            // deleted to leave MaxGenCount - 1, making room for the one about to be added.
            // Example: MaxGenCount 5 with 7 stored gives tCount 3, so the three oldest are deleted
            // and 4 remain.
            if (tINIData.Length >= MaxGenCount)
            {
                var tCount = tINIData.Length - MaxGenCount + 1;
                for (var ti = 0; ti < tCount; ti++)
                {
                    tINIData[ti].Delete(inStoreDBConnect);
                }
            }

            // The candidate code is the current UTC time in SaveDateTimeWithMillisec form, parsed
            // as a number.
            long tgenCD = long.Parse(UTCDateTime.NowDateTime.SaveDateTimeWithMillisec);

            // If the newest existing code is not below the candidate, the new code becomes that
            // code plus 1. This keeps codes strictly increasing even when two saves fall in the
            // same millisecond or the clock moves back. Example: newest 1000 and candidate 1000
            // give 1001.
            if (tINIData.Length > 0)
            {
                if (tINIData[tINIData.Length - 1].GenCD_Long >= tgenCD)
                {
                    tgenCD = (tINIData[tINIData.Length - 1].GenCD_Long + 1);
                }
            }


            return tgenCD.ToString();
        }

        /// <summary>
        /// 新しくINIの世代保存をStagingモードデータから変換して行います。
        /// </summary>
        /// <param name="inStoreDBConnect">接続情報</param>
        /// <param name="inStagingTBLINIData">変換するStagingモードデータ</param>
        public void SaveAsNewGenerationFromStaging(StoreDBConnect inStoreDBConnect, TBLINIData inStagingTBLINIData)
        {
            if (!inStoreDBConnect.InTransaction)
            {
                throw new UserException("Not Transaction");
            }
            // Only a row whose GenCD is exactly STAGING can be promoted. That same row is
            // renumbered in place, not copied.
            if (!inStagingTBLINIData.IsStagingData)
            {
                throw new UserException("this data is not staging mode!");
            }

            // GetGenCD's query excludes the STAGING row, so the row being promoted is neither
            // counted nor pruned.
            inStagingTBLINIData.GenCD = GetGenCD(inStoreDBConnect);
            // DeployedTime is built from the new code string. If GetGenCD bumped the code by 1,
            // this time differs from the actual current time.
            inStagingTBLINIData.DeployedTime = new UTCDateTime(inStagingTBLINIData.GenCD);

            // Update uses the optimistic UpdateCount match, so a staging row changed since it was
            // loaded matches no row.
            inStagingTBLINIData.Update(inStoreDBConnect);

            this.CurrentINIDataID = inStagingTBLINIData.INIDataID;

            doINIStoreUpdate(inStoreDBConnect);

        }

        public void SaveAsStaging(StoreDBConnect inStoreDBConnect, string inINIData)
        {
            // Like the generation saves, this must run inside a transaction so the D02T table lock
            // and the writes are held together.
            if (!inStoreDBConnect.InTransaction)
            {
                throw new UserException("Not Transaction");
            }

            //バッティング防止のためD02Tをテーブルロック
            TBLINIData[] tINIData = TBLINIData.GetTBLINIDatas(String.Format(
                "Select * From D02T with (TABLOCKX) Where D02001 = {0} and D02101 = {1}",
                DBTableSQLBase.SetDBString(this.INIStoreID),
                DBTableSQLBase.SetDBString(TBLINIData.c_Staging)
            ), inStoreDBConnect);

            //無ければ新規登録
            if (tINIData.Length == 0)
            {
                TBLINIData tData = new TBLINIData();

                tData.INIStoreID = this.INIStoreID;
                tData.GenCD = TBLINIData.c_Staging;
                tData.INIData = inINIData;

                tData.Insert(inStoreDBConnect);
            }
            else
            {
                // Only the first matching row is reused. DeployedTime is reset to InitialDateTime,
                // so the row carries no deploy time while staged.
                tINIData[0].GenCD = TBLINIData.c_Staging;
                tINIData[0].DeployedTime = UTCDateTime.InitialDateTime;
                tINIData[0].INIData = inINIData;

                tINIData[0].Update(inStoreDBConnect);
            }

            // Unlike the generation saves, this leaves CurrentINIDataID unchanged, so the store's
            // current generation stays as it was.
            doINIStoreUpdate(inStoreDBConnect);
        }

        /// <summary>
        /// Stagingモードデータを取得します。
        /// </summary>
        /// <param name="inStoreDBConnect">接続情報</param>
        /// <returns>Stagingモードデータ、無い場合はnull</returns>
        public TBLINIData GetStagingTBLINIData(StoreDBConnect inStoreDBConnect)
        {
            // Read without a lock, unlike SaveAsStaging. Only the first matching row is returned.
            TBLINIData[] tINIData = TBLINIData.GetTBLINIDatas(String.Format(
                "Select * From D02T Where D02001 = {0} and D02101 = {1}",
                DBTableSQLBase.SetDBString(this.INIStoreID),
                DBTableSQLBase.SetDBString(TBLINIData.c_Staging)
            ), inStoreDBConnect);

            if (tINIData.Length == 0)
            {
                return null;
            }
            else
            {
                return tINIData[0];
            }
        }

        /// <summary>
        /// 世代保存されたINIデータを新しい順に取得します。
        /// </summary>
        /// <param name="inStoreDBConnect">接続情報</param>
        /// <returns>世代データの一覧</returns>
        public TBLINIData[] GetGenerationINIDatas(StoreDBConnect inStoreDBConnect)
        {
            // Newest first by descending GenCD, with the STAGING row excluded. This read also
            // takes TABLOCKX on D02T, which blocks other D02T writers for as long as the caller's
            // transaction lasts.
            return TBLINIData.GetTBLINIDatas(String.Format(
                "Select * From D02T with (TABLOCKX) Where D02001 = {0} and D02101 < {1} Order by D02101 DESC",
                DBTableSQLBase.SetDBString(this.INIStoreID),
                DBTableSQLBase.SetDBString(TBLINIData.c_Staging)
            ), inStoreDBConnect);
        }

        #endregion

        #region 個別メソッド

        /// <summary>
        /// メンバーがデータベースに保存されているかどうかを示す値を取得又は設定する
        /// </summary>
        public bool IsNewRecord
        {
            get { return m_IsNewRecord; }
            private set { m_IsNewRecord = value; }
        }

        #endregion

        #region Constructors
        /// <summary>
        /// コンストラクタ
        /// </summary> 
        public TBLINIStore(string inOwnerID, string inINIStoreCD)
            :base()
        {
            // A store created this way starts with IsNewRecord true, so the first doINIStoreUpdate
            // inserts it.
            this.OwnerID = inOwnerID;
            this.INIStoreCD = inINIStoreCD;

            //新規レコードであることを設定
            m_IsNewRecord = true;
        }

        /// <summary>
        /// コンストラクタ（抽出データからのバインド作成）
        /// </summary>
        /// <param name="inReader">抽出データを格納したリーダー</param>
        /// <returns></returns>
        public TBLINIStore(DBReaderBase inReader)
            : base(inReader)
        {
            //新規レコードでないことを設定
            m_IsNewRecord = false;
        }

        /// <summary>
        /// コンストラクタ（EncodedObjectからの復元）
        /// </summary>
        /// <param name="inEncodedObject">エンコード情報</param>
        /// <returns></returns>
        public TBLINIStore(string inEncodedObject)
            :base(inEncodedObject)
        {
            //新規レコードでないことを設定
            m_IsNewRecord = false;
        }
        #endregion //constructors

        #region overload
        /// <summary>
        /// 自動作成表示項目の変数の初期化
        /// </summary>
        protected override void ClearValue()
        {
            // Each reset store takes its generation limit from INIStoreCentral.MaxGenCount.
            // GetGenCD uses that limit for pruning.
            MaxGenCount = INIStoreCentral.MaxGenCount;
        }

        /// <summary>
        /// 自動作成表示項目の変数の書込
        /// </summary>
        protected override void GetValue()
        {
            // The code is upper-cased before each write, so the finders, which upper-case their
            // argument, can match it.
            INIStoreCD = INIStoreCD.ToUpper();
        }

        #endregion

        #region 表示項目

        /// <summary>
        /// INIStore表示用
        /// </summary>
        public string EditedINIStoreCD
        {
            get
            {
                // Display form: code, a colon, then the store name.
                return INIStoreCD + ":" + INIStoreName;
            }
        }

        #endregion

        #region 取得メソッド

        public static TBLINIStore[] GetTBLINIStores(string inSelect, DBConnectionBase inConnection)
        {
            // The caller's SELECT is run as given, and Creator is handed to GetTBL to build the
            // row objects.
            return doGetTBLINIStores(GetTBL(inSelect, inConnection, Creator));
        }

        /// <summary>
        /// 指定変数よりリスト取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <returns></returns>
        public static TBLINIStore[] GetTBLINIStores(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLINIStores(GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <returns></returns>
        public static TBLINIStore GetTBLINIStore(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Primary-key lookup on D01000. It returns null unless exactly one row matches.
            return doGetTBLINIStore(GetTBL(String.Format(c_UniqueSelect, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <returns></returns>
        public static TBLINIStore GetTBLINIStore(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLINIStore(GetTBL(String.Format(c_UniqueSelect, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">接続情報</param>
        /// <returns></returns>
        public static TBLINIStore GetTBLINIStoreWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking lookup requires an open transaction and throws UserException before any
            // query is sent.
            if (!inConnection.InTransaction)
            {
                throw new UserException("Transaction Error");
            }

            return doGetTBLINIStore(GetTBL(String.Format(c_UniqueSelectLock, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">接続情報</param>
        /// <returns></returns>
        public static TBLINIStore GetTBLINIStoreWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {

            if (!inConnection.InTransaction)
            {
                throw new UserException("Transaction Error");
            }

            return doGetTBLINIStore(GetTBL(String.Format(c_UniqueSelectLock, "D01T", "D01000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 指定変数よりリスト取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">取得する行数</param>
        /// <param name="inOffset">抽出開始位置</param>
        /// <returns></returns>
        public static TBLINIStore[] GetTBLINIStoresPage(string inSelect, Int32 inRowNumber, Int32 inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset go to the paging overload of GetTBL along with the SELECT
            // text.
            return doGetTBLINIStores(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }

        /// <summary>
        /// 指定変数よりリスト取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">取得する行数</param>
        /// <param name="inOffset">抽出開始位置</param>
        /// <returns></returns>
        public static TBLINIStore[] GetTBLINIStoresPage(string inSelect, Int32 inRowNumber, Int32 inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLINIStores(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }

        private static TBLINIStore[] doGetTBLINIStores(DBTableBase[] inTableBases)
        {
            // An empty result gives an empty array, not null, and rows keep the order returned.
            List<TBLINIStore> tReturns = new List<TBLINIStore>();

            foreach (var titem in inTableBases)
            {
                tReturns.Add((TBLINIStore)titem);
            }
            return tReturns.ToArray();
        }


        private static TBLINIStore doGetTBLINIStore(DBTableBase[] inTableBases)
        {
            // Zero rows and duplicate rows both give null.
            if (inTableBases.Length == 1)
            {
                return (TBLINIStore)inTableBases[0];
            }
            else
            {
                return null;
            }
        }

        #endregion

        #region New

        /// <summary>
        /// 子クラスのインスタンスデリゲート実体
        /// </summary>
        /// <param name="inReader">抽出データを格納したリーダー</param>
        /// <returns>許可属性インスタンス</returns>
        private static TBLINIStore Creator(DBReaderBase inReader)
        {
            // Factory delegate used by every Get method here. The reader constructor marks the
            // object as not new, so saving it issues an UPDATE.
            return new TBLINIStore(inReader);
        }

        #endregion
    }
}
