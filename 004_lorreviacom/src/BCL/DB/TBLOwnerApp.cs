/*
 * Loads rows of the U02T table as TBLOwnerApp objects through the base class's GetTBL, in four
 * forms: by a caller-supplied select string, by primary key, by primary key with the lock query,
 * and as a page of a select. Each public method passes Creator as the row factory, then hands the
 * resulting DBTableBase array to doGetTBLOwnerApps or doGetTBLOwnerApp, which cast it back to
 * TBLOwnerApp. The paired overloads differ only in whether a command timeout is forwarded to
 * GetTBL. The locking lookups require the connection to be inside a transaction and throw before
 * querying otherwise.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// アプリ管理テーブルクラス。
    /// </summary>
    public class TBLOwnerApp : TBLOwnerApp_Base
    {
        # region コンストラクタ
        /// <summary>
        /// テーブルのデフォルトコンストラクタ。
        /// </summary>
        public TBLOwnerApp()
            : base() {
        }
        /// <summary>
        /// テーブルのコンストラクタ。
        /// </summary>
        /// <param name="inReader">データベースのデータリーダー。</param>
        public TBLOwnerApp(DBReaderBase inReader)
            : base(inReader) {
        }
        /// <summary>
        /// テーブルのコンストラクタ。
        /// </summary>
        /// <param name="inEncodedObject">Base64変換された文字列。</param>
        public TBLOwnerApp(string inEncodedObject)
            : base(inEncodedObject) {
        }
        # endregion

        # region データ取得メソッド
        /// <summary>
        /// アプリ管理テーブルを取得する。
        /// </summary>
        /// <param name="inSelect">テーブルの検索条件文字列。</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <returns>アプリ管理テーブルの配列。</returns>
        public static TBLOwnerApp[] GetTBLOwnerApps(string inSelect, DBConnectionBase inConnection) {
            // inSelect goes to GetTBL unchanged, and the result has one element per record
            // returned; when GetTBL yields an empty array the caller gets an empty array, not
            // null.
            return doGetTBLOwnerApps(GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator)));
        }
        /// <summary>
        /// アプリ管理テーブルを取得する。
        /// </summary>
        /// <param name="inSelect">テーブルの検索条件文字列。</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <param name="inCommandTimeout">実行担った場合のタイムアウトの時間。</param>
        /// <returns>アプリ管理テーブルの配列。</returns>
        public static TBLOwnerApp[] GetTBLOwnerApps(string inSelect, DBConnectionBase inConnection, int inCommandTimeout) {
            // Same path as the two-argument overload, with inCommandTimeout forwarded to GetTBL.
            return doGetTBLOwnerApps(GetTBL(inSelect, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        /// <summary>
        /// アプリ管理テーブルを取得する。
        /// </summary>
        /// <param name="inPrimaryKey">テーブルの一意の引数。</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <returns>アプリ管理テーブル。</returns>
        public static TBLOwnerApp GetTBLOwnerApp(string inPrimaryKey, DBConnectionBase inConnection) {
            // Fills c_UniqueSelect with the table name U02T, the key column U02000 and the key
            // passed through SetDBString, the same formatting InsertSQL uses for that column;
            // doGetTBLOwnerApp then yields null unless exactly one record came back.
            return doGetTBLOwnerApp(GetTBL(string.Format(c_UniqueSelect, "U02T", "U02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
        }
        /// <summary>
        /// アプリ管理テーブルを取得する。
        /// </summary>
        /// <param name="inPrimaryKey">テーブルの一意の引数。</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <param name="inCommandTimeout">実行担った場合のタイムアウトの時間。</param>
        /// <returns>アプリ管理テーブル。</returns>
        public static TBLOwnerApp GetTBLOwnerApp(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout) {
            // Timeout form of the key lookup; zero or several matches still give null.
            return doGetTBLOwnerApp(GetTBL(string.Format(c_UniqueSelect, "U02T", "U02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        /// <summary>
        /// アプリ管理テーブルをロックして取得する。
        /// </summary>
        /// <param name="inPrimaryKey">テーブルの一意の引数。</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <returns>アプリ管理テーブル。</returns>
        public static TBLOwnerApp GetTBLOwnerAppWithLock(string inPrimaryKey, DBConnectionBase inConnection) {
            // A locking read is refused outside a transaction: when InTransaction is false a
            // DBUserException is thrown before any query is built, so callers such as
            // RefreshWithLock must already have a transaction open.
            if (inConnection.InTransaction == false) {
                throw new DBUserException("Transaction Error");
            }
            // Uses c_UniqueSelectLock in place of c_UniqueSelect, with the same table, key column
            // and key arguments.
            return doGetTBLOwnerApp(GetTBL(string.Format(c_UniqueSelectLock, "U02T", "U02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator)));
        }
        /// <summary>
        /// アプリ管理テーブルをロックして取得する。
        /// </summary>
        /// <param name="inPrimaryKey">テーブルの一意の引数。</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <param name="inCommandTimeout">実行担った場合のタイムアウトの時間。</param>
        /// <returns>アプリ管理テーブル。</returns>
        public static TBLOwnerApp GetTBLOwnerAppWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout) {
            // Same transaction precondition as the two-argument locking overload.
            if (inConnection.InTransaction == false) {
                throw new DBUserException("Transaction Error");
            }
            return doGetTBLOwnerApp(GetTBL(string.Format(c_UniqueSelectLock, "U02T", "U02000", SetDBString(inPrimaryKey)), inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        /// <summary>
        /// アプリ管理テーブルを取得する。
        /// </summary>
        /// <param name="inSelect">テーブルの検索条件文字列。</param>
		/// <param name="inRowNumber">取得行の総数。</param>
		/// <param name="inOffset">取得するレコードの先頭（SQLServerの場合は1から開始）</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <returns>アプリ管理テーブルの配列。</returns>
        public static TBLOwnerApp[] GetTBLOwnerAppsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection) {
            // Forwards inRowNumber and inOffset to the paging form of GetTBL and casts the records
            // exactly as GetTBLOwnerApps does.
            return doGetTBLOwnerApps(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator)));
        }
        /// <summary>
        /// アプリ管理テーブルを取得する。
        /// </summary>
        /// <param name="inSelect">テーブルの検索条件文字列。</param>
		/// <param name="inRowNumber">取得行の総数。</param>
		/// <param name="inOffset">取得するレコードの先頭（SQLServerの場合は1から開始）</param>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        /// <param name="inCommandTimeout">実行担った場合のタイムアウトの時間。</param>
        /// <returns>アプリ管理テーブルの配列。</returns>
        public static TBLOwnerApp[] GetTBLOwnerAppsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout) {
            return doGetTBLOwnerApps(GetTBL(inSelect, inRowNumber, inOffset, inConnection, new NewObjectDelegate(Creator), inCommandTimeout));
        }
        /// <summary>
        /// アプリ管理テーブルのジェネリッククラスを取得する。
        /// </summary>
        /// <param name="inTableBases">テーブルの配列。</param>
        /// <returns>アプリ管理テーブルの配列。</returns>
        private static TBLOwnerApp[] doGetTBLOwnerApps(DBTableBase[] inTableBases) {
            // Each element is cast explicitly; the cast holds because every caller here passes
            // Creator as the factory, and an element of another type would raise
            // InvalidCastException.
            List<TBLOwnerApp> aTBLOwnerApps = new List<TBLOwnerApp>();
            foreach (DBTableBase aTableBase in inTableBases) {
                aTBLOwnerApps.Add((TBLOwnerApp)aTableBase);
            }
            return aTBLOwnerApps.ToArray();
        }
        /// <summary>
        /// アプリ管理テーブルのジェネリッククラスを取得する。
        /// </summary>
        /// <param name="inTableBases">テーブルの配列。</param>
        /// <returns>アプリ管理テーブル。</returns>
        private static TBLOwnerApp doGetTBLOwnerApp(DBTableBase[] inTableBases) {
            // Exactly one record is the only success case: zero records (key not found) and two or
            // more both give null, which the Refresh methods treat as missing data.
            if (inTableBases.Length == 1) {
                return (TBLOwnerApp)inTableBases[0];
            }
            return null;
        }

        /// <summary>
        /// アプリ管理テーブルのオブジェクトを生成する。
        /// </summary>
        /// <param name="inReader">テーブルのデータリーダー。</param>
        /// <returns>アプリ管理テーブル。</returns>
        private static TBLOwnerApp Creator(DBReaderBase inReader) {
            // Factory handed to GetTBL through NewObjectDelegate; building via the reader
            // constructor runs TBLOwnerApp_Base's reader mapping for that record.
            return new TBLOwnerApp(inReader);
        }
        # endregion
    }
}
