/*
 * Holds one configuration store, identified by owner ID and store code and loaded from the
 * database. Each refresh reads the TBLINIStore row. If that row names a current INI data
 * generation, the text is split into lines and passed to INIBase through LoadINIRecordStrings. The
 * constructor runs the first Refresh. Refresh reports a change by comparing the row's INIStoreID
 * and UpdateCount with the row it already holds. DelayRefresh limits Refresh to one run per
 * DelayRefreshTimeSeconds under a mutex keyed by owner and store code. Save writes the lines as a
 * new generation inside a transaction.
 */
using System;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common {
    /// <summary>
    /// INIStore管理クラス
    /// </summary>
    public class INIStore : INIBase {
        /// <summary>
        /// 指定のINIデータが見つからないときに例外を発生させるか、
        /// trueのとき、ジェネレーションNotFound例外を発生させる
        /// false : default 
        /// </summary>
        private bool m_ThrowGenerationNotFoundException;
        /// <summary>
        /// 使用不可能(Activeになっていない)
        /// </summary>
        private bool m_GenerationNotFound;
        /// <summary>
        /// アプリケーション名
        /// </summary>
        private string m_AppName;
        /// <summary>
        /// オーナーID
        /// </summary>
        private string m_OwnerID;
        /// <summary>
        /// INIStoreCDString
        /// </summary>
        private string m_INIStoreCD;
        /// <summary>
        /// TBLINIStoreレコード
        /// </summary>
        private TBLINIStore m_TBLINIStore;
        /// <summary>
        /// 指定のINIデータが見つからないときに例外を発生させるか
        /// trueのとき、ジェネレーションNotFound例外を発生させる
        /// false : default 
        /// </summary>
        public bool ThrowGenerationNotFoundException {
            // doRefresh_DB reads this flag on every refresh, so a change applies to later Refresh
            // calls. The first Refresh, run by the constructor, uses the constructor argument.
            get {
                return m_ThrowGenerationNotFoundException;
            }
            set {
                m_ThrowGenerationNotFoundException = value;
            }
        }
        /// <summary>
        /// StoreCDにマッチした構成情報が見つからない場合にtrue
        /// </summary>
        public bool StoreCDNotFound {
            get {
                // True when no database row matched and doRefresh_DB built a new TBLINIStore. The
                // constructor's Refresh has already set m_TBLINIStore before this can be read.
                return m_TBLINIStore.IsNewRecord;
            }
        }
        /// <summary>
        /// 使用不可能(Activeになっていない)
        /// </summary>
        public bool GenerationNotFound {
            get {
                return m_GenerationNotFound;
            }
        }
        /// <summary>
        /// アプリケーション名
        /// </summary>
        public string AppName {
            get {
                return m_AppName;
            }
        }
        /// <summary>
        /// オーナーID
        /// </summary>
        public string OwnerID {
            get {
                return m_OwnerID;
            }
        }
        /// <summary>
        /// INIStoreCD
        /// </summary>
        public string INIStoreCD {
            get {
                return m_INIStoreCD;
            }
        }
        /// <summary>
        /// TBLINIStoreレコード取得
        /// </summary>
        internal TBLINIStore TBLINIStore {
            get {
                return m_TBLINIStore;
            }
        }

        /// <summary>
        /// INIStoreから取得したINIパラメータの文字列
        /// <para>指定INIStoreに存在しない場合は null</para>
        /// </summary>
        public string[] INIRecordStrings {
            // Set on every Refresh, even one that reports no change. It is null while the store
            // has no current generation.
            get; private set;
        }
        /// <summary>
        /// 新規インスタンスの初期化
        /// <para>見つからない構成情報を取得した場合でも例外は発生しません</para>
        /// </summary>
        /// <param name="inAppName">アプリケーション名</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inINIStoreCD">INIStoreCD</param>
        public INIStore(string inAppName, string inOwnerID, string inINIStoreCD)
            : this(inAppName, inOwnerID, inINIStoreCD, false, false) {
        }

        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inAppName">アプリケーション名</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inINIStoreCD">INIStoreCD</param>
        /// <param name="inThrowNotFoundException">指定のキーワードが見つからないときに例外を発生させるか
        ///                                        trueのとき、例外を発生させる
        ///                                        false : default</param>
        public INIStore(string inAppName, string inOwnerID, string inINIStoreCD, bool inThrowNotFoundException)
            : this(inAppName, inOwnerID, inINIStoreCD, false, inThrowNotFoundException) {
        }
        /// <summary>
        /// 再取得のための 最終取得以降 からの時間(秒)
        /// </summary>
        private int m_DelayRefreshTimeSeconds = INIStoreCentral.DelayRefreshTimeSeconds;
        /// <summary>
        /// 新規インスタンスの初期化
        /// </summary>
        /// <param name="inAppName">アプリケーション名</param>
        /// <param name="inOwnerID">オーナーID</param>
        /// <param name="inINIStoreCD">INIStoreCD</param>
        /// <param name="inThrowGenerationNotFoundException">指定のINIデータが見つからないときに例外を発生させるか
        ///                                                  trueのとき、ジェネレーションNotFound例外を発生させる
        ///                                                  false : default</param>
        /// <param name="inThrowKeywordNotFoundException">指定のINIデータが見つからないときに例外を発生させるか
        ///                                               trueのとき、キーワードNotFound例外を発生させる
        ///                                               false : default</param>
        public INIStore(string inAppName, string inOwnerID, string inINIStoreCD, bool inThrowGenerationNotFoundException, bool inThrowKeywordNotFoundException)
            : base("INIStore", inINIStoreCD, inThrowKeywordNotFoundException) {
            m_ThrowGenerationNotFoundException = inThrowGenerationNotFoundException;
            m_AppName = inAppName;
            m_OwnerID = inOwnerID;
            // Uppercased, so the database lookup and the mutex name use one form of the code
            // whatever casing the caller passed.
            m_INIStoreCD = inINIStoreCD.ToUpper();
            m_TBLINIStore = null;
            // The store starts with no row and the generation marked missing, so the first Refresh
            // either adopts the row it finds or keeps the row built for a missing generation.
            m_GenerationNotFound = true;
            // Database errors, and the generation exception when that flag is set, propagate out
            // of the constructor.
            Refresh();
        }

        /// <summary>
        /// DB再取得抑制のタイムアウト値(秒)
        /// </summary>
        public int DelayRefreshTimeSeconds {
            get {
                return m_DelayRefreshTimeSeconds;
            }
            set {
                // A new value applies to the deadline set by the next DelayRefresh that passes its
                // check. A deadline already set stays as it is.
                m_DelayRefreshTimeSeconds = value;
            }
        }

        // かなり使用頻度が高い時に連続リフレッシュが発生する現象を改善
        /// <summary>
        /// 次回DB再取得時間(最初はnull)
        /// </summary>
        private UTCDateTime m_NextRefreshTime;
        /// <summary>
        /// 遅延リフレッシュ用の、ミューテックス名
        /// </summary>
        private const string c_DelayRefreshMutexString = "lorrevia.com.Bridge.Common.INIStore.DelayRefresh.";
        /// <summary>
        /// 指定時間より前の場合は、DB再取得を行いません
        /// </summary>
        /// <returns>refreshを行ったときtrue</returns>
        public bool DelayRefresh() {
            // The current time is read once and used for both checks and for the next deadline.
            UTCDateTime aNow = UTCDateTime.NowDateTime;
            // This first check runs without the mutex, so callers inside the waiting window return
            // at once without locking.
            if (!doCheckDelayRefresh(aNow)) {
                return false;
            }
            // The mutex name combines owner ID and store code, so only refreshes of the same store
            // wait on each other.
            using (new WaitMutex(c_DelayRefreshMutexString + m_OwnerID + "." + m_INIStoreCD)) {
                // Checked again under the lock, because another caller may have refreshed and
                // moved the deadline while this one waited.
                if (!doCheckDelayRefresh(aNow)) {
                    return false;
                }
                // The deadline is set before Refresh, so even when Refresh throws the next attempt
                // waits the full interval. For example, with 30 seconds and aNow = t, calls up to
                // and including t+30s return false.
                m_NextRefreshTime = new UTCDateTime(aNow.DateTime.AddSeconds(m_DelayRefreshTimeSeconds));
                return Refresh();
            }
        }
        /// <summary>
        /// 次回DB再取得時間を過ぎているかを判定します
        /// </summary>
        /// <param name="inNow">現時点時間</param>
        /// <returns>再取得を行うべきときtrue</returns>
        private bool doCheckDelayRefresh(UTCDateTime inNow) {
            // The deadline is null until the first DelayRefresh passes, so that first call always
            // refreshes.
            if (m_NextRefreshTime != null) {
                // The current time must be strictly later than the deadline, because a time equal
                // to it still suppresses the refresh.
                if (m_NextRefreshTime.DateTime >= inNow.DateTime) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// INIStoreを再取得
        /// </summary>
        /// <returns>refreshを行ったときtrue</returns>
        public bool Refresh() {
            bool aGenerationNotFound;
            TBLINIStore aTBLINIStore;
            string[] aINIRecordStrings;
            // All database reads finish before any field is assigned, so an exception here leaves
            // the held state unchanged.
            doRefresh_DB(out aGenerationNotFound, out aTBLINIStore, out aINIRecordStrings);
            INIRecordStrings = aINIRecordStrings;
            // When the generation is missing, only the first row seen is kept, which
            // StoreCDNotFound and Save use. A change is reported only on a switch from present to
            // missing, and the base records are not reloaded.
            if (aGenerationNotFound) {
                if (m_TBLINIStore == null) {
                    m_TBLINIStore = aTBLINIStore;
                }
                if (aGenerationNotFound == m_GenerationNotFound) {
                    //変更無し
                    return false;
                }
                m_GenerationNotFound = aGenerationNotFound;
                return true;
            }
            // With a generation present, nothing has changed only if it was present before and
            // both INIStoreID and UpdateCount match. The m_GenerationNotFound test comes first, so
            // the comparison never touches the null row of a new instance.
            if (!m_GenerationNotFound && aTBLINIStore.INIStoreID == m_TBLINIStore.INIStoreID && aTBLINIStore.UpdateCount == m_TBLINIStore.UpdateCount) {
                //変更無し
                m_GenerationNotFound = aGenerationNotFound;
                return false;
            }
            // In any other case the new row is adopted and the base records are reloaded. For
            // example, UpdateCount going from 4 to 5 on the same ID reloads and returns true.
            m_TBLINIStore = aTBLINIStore;
            m_GenerationNotFound = aGenerationNotFound;
            if (aINIRecordStrings != null) {
                LoadINIRecordStrings(aINIRecordStrings);
            }
            return true;
        }
        /// <summary>
        /// INIStoreを再取得
        /// </summary>
        private void doRefresh_DB(out bool outGenerationNotFound, out TBLINIStore outTBLINIStore, out string[] outINIRecordStrings) {
            // The connection belongs to this call and is disposed on exit, including when an
            // exception is thrown.
            using (StoreDBConnect aDB = new StoreDBConnect(m_AppName)) {
                outTBLINIStore = TBLINIStore.FindTBLINIStore(aDB, m_OwnerID, m_INIStoreCD);
                // When no row exists, a new TBLINIStore for this owner and code is built, so
                // callers always get a row that Save can later write through.
                if (outTBLINIStore == null) {
                    outTBLINIStore = new TBLINIStore(m_OwnerID, m_INIStoreCD);
                }
                // An empty CurrentINIDataID means there is no current generation. This throws only
                // when the exception flag is set; otherwise it reports missing with null lines.
                if (outTBLINIStore.CurrentINIDataID.Length == 0) {
                    if (m_ThrowGenerationNotFoundException) {
                        throw new UserException("INIStore Not Found Generation:" + m_INIStoreCD);
                    }
                    outGenerationNotFound = true;
                    outINIRecordStrings = null;
                    return;
                }
                outGenerationNotFound = false;
                TBLINIData aTBLINIData = TBLINIData.GetTBLINIData(outTBLINIStore.CurrentINIDataID, aDB);
                // The text is split on Environment.NewLine with empty entries kept.
                // Save_INIStrings ends every line with a newline, so lines A and B are saved as A,
                // newline, B, newline and read back as A, B and an empty string.
                outINIRecordStrings = aTBLINIData.INIData.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            }
        }
        /// <summary>
        /// INIStore保存用のINIレコードリストを作成し保存
        /// </summary>
        /// <param name="inSystemCD">保存対象のシステムCD</param>
        public void Save(string inSystemCD) {
            // SaveINIRecordStrings builds the line list for the given system code, and that list
            // is then written as a new generation.
            Save_INIStrings(SaveINIRecordStrings(inSystemCD));
        }
        /// <summary>
        /// 新しいINIデータを保存
        /// </summary>
        /// <param name="inINIStrings">INIレコード文字列群</param>
        public void Save_INIStrings(string[] inINIStrings) {
            StringBuilder aStringBuilder = new StringBuilder();
            foreach (string aString in inINIStrings) {
                // Environment.NewLine is appended to every line, including the last.
                aStringBuilder.Append(aString + Environment.NewLine);
            }
            doSave_DB(aStringBuilder.ToString());
            // The flag is set only after doSave_DB returns without an exception. No Refresh runs
            // here, so INIRecordStrings keeps its earlier value until the next Refresh.
            m_GenerationNotFound = false;
        }
        /// <summary>
        /// 新しいINIデータを保存
        /// </summary>
        private void doSave_DB(string inINIData) {
            using (StoreDBConnect aDB = new StoreDBConnect(m_AppName)) {
                // If SaveAsNewGeneration throws, CommitTransaction is skipped and the connection
                // is disposed by the using block.
                aDB.BeginTransaction();
                m_TBLINIStore.SaveAsNewGeneration(aDB, inINIData);
                aDB.CommitTransaction();
            }
        }
    }
}
