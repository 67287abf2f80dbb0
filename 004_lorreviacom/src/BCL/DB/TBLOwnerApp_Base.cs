/*
 * Holds one U02T record in fields and maps it to and from a database reader, a Base64 string, and
 * the INSERT, UPDATE and DELETE text that every constructor registers with the DBTableSQL base
 * through SetInterface. UPDATE and DELETE use the update count as an optimistic check: the WHERE
 * clause matches the count as it was loaded while the object moves on to the next count. Before
 * each statement the count and both timestamps are copied into the m_Recover fields, and
 * RecoverMethod copies them back. The Refresh methods reload the record by its ID through
 * TBLOwnerApp, and the empty SetValue, GetValue and ClearValue hooks let subclasses sync extra
 * fields at load, save and clear time.
 */
using System;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// アプリ管理テーブルクラスの内部クラス。
    /// </summary>
    public class TBLOwnerApp_Base : DBTableSQL
    {
        # region プロパティ項目
        /// <summary>リカバー用更新カウント</summary>
        private int m_RecoverUpCount;
        /// <summary>リカバー用作成日時</summary>
        private UTCDateTime m_RecoverCreateDate;
        /// <summary>リカバー用更新日時</summary>
        private UTCDateTime m_RecoverUpDateDate;
        /// <summary>アプリ管理ID</summary>
        private string m_OwnerAppID;
        /// <summary>利用者ID</summary>
        private string m_OwnerID;
        /// <summary>ｱﾌﾟﾘ種別</summary>
        private AppTypeCode m_AppType;
        /// <summary>ｱﾌﾟﾘ所有者ID</summary>
        private string m_AppOwnerID;
        /// <summary>所有者CD</summary>
        private string m_AppOwnerCD;
        /// <summary>ｱﾌﾟﾘ開始日時</summary>
        private UTCDateTime m_AppStartTime;
        /// <summary>ｱﾌﾟﾘ終了日時</summary>
        private UTCDateTime m_AppEndTime;
        /// <summary>作成日時</summary>
        private UTCDateTime m_CreateTime;
        /// <summary>更新日時</summary>
        private UTCDateTime m_UpdateTime;
        /// <summary>更新カウント</summary>
        private int m_UpdateCount;
        # endregion
        # region コンストラクタ
        /// <summary>
        /// アプリ管理テーブルのデフォルトコンストラクタ。
        /// </summary>
        public TBLOwnerApp_Base()
            : base() {
            // Registers the three SQL builders plus ClearRecord and RecoverMethod with the base
            // before Clear() runs, in the same order in all three constructors.
            SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
            Clear();
        }
        /// <summary>
        /// アプリ管理テーブルのコンストラクタ。
        /// </summary>
        /// <param name="inReader">データベースのデータリーダー。</param>
        public TBLOwnerApp_Base(DBReaderBase inReader)
            : base(inReader) {
            SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
            // Clear() comes before SetRecord, so the reader's values are the last ones written to
            // every mapped field.
            Clear();
            SetRecord(inReader);
        }
        # endregion

        # region データセットする項目
        /// <summary>
        /// アプリ管理テーブルのレコードをクリアする。
        /// </summary>
        protected virtual void ClearRecord() {
            // Each cleared record gets a fresh GUID as its key, so a new object inserted without
            // loading carries its own U02000 value; times start at InitialDateTime and the count
            // at 0.
            m_OwnerAppID = GUID.GetGUID();
            m_OwnerID = string.Empty;
            m_AppType = AppTypeCode.Monitor;
            m_AppOwnerID = string.Empty;
            m_AppStartTime = UTCDateTime.InitialDateTime;
            m_AppEndTime = UTCDateTime.InitialDateTime;
            m_CreateTime = UTCDateTime.InitialDateTime;
            m_UpdateTime = UTCDateTime.InitialDateTime;
            m_UpdateCount = 0;
            // ClearValue runs last so a subclass hook sees the base fields already reset.
            ClearValue();
        }
        /// <summary>
        /// アプリ管理テーブルのINSERT文を生成する。
        /// </summary>
        /// <returns>生成されたINSERT文。</returns>
        protected virtual string InsertSQL() {
            // GetValue runs first so a subclass can push its extra fields into the record before
            // the statement text is built.
            GetValue();
            // The count and both timestamps are saved before they change, giving RecoverMethod the
            // values from before this statement.
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Insert stamps creation with the current time and makes the update time equal to it;
            // the count is written as it stands, 0 after ClearRecord.
            m_CreateTime = UTCDateTime.NowDateTime;
            m_UpdateTime = new UTCDateTime(m_CreateTime.DateTime);
            // The column list and the VALUES list must stay in the same order; the column-to-field
            // mapping is the one SetRecord reads back.
            return "INSERT INTO U02T (U02000,U02001,U02002,U02003,U02004,U02301,U02302,U02901,U02902,U02903) VALUES ("
                + SetDBString(m_OwnerAppID) + "," + SetDBString(m_OwnerID) + "," + ((int)m_AppType).ToString() + "," + SetDBString(m_AppOwnerID) + "," + SetDBString(m_AppOwnerCD) + "," + SetDBUTCDateTime(m_AppStartTime) + "," + SetDBUTCDateTime(m_AppEndTime) + "," + SetDBUTCDateTime(m_CreateTime) + "," + SetDBUTCDateTime(m_UpdateTime) + "," + SetDBInt(m_UpdateCount) + ")";
        }
        /// <summary>
        /// アプリ管理テーブルのUPDATE文を生成する。
        /// </summary>
        /// <returns>生成されたUPDATE文。</returns>
        protected virtual string UpdateSQL() {
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // Optimistic check, traced: a record loaded with count 3 saves 3 in m_RecoverUpCount
            // and moves to 4, so the statement sets U02903=4 WHERE U02000=id AND U02903=3; if
            // another writer already moved the stored row to 4, no row matches.
            m_UpdateCount++;
            m_UpdateTime = UTCDateTime.NowDateTime;
            // The key column U02000 appears only in the WHERE clause, so an update never changes a
            // record's ID.
            return "UPDATE U02T SET "
                + "U02001=" + SetDBString(m_OwnerID) + ",U02002=" + ((int)m_AppType).ToString() + ",U02003=" + SetDBString(m_AppOwnerID) + ",U02004=" + SetDBString(m_AppOwnerCD) + ",U02301=" + SetDBUTCDateTime(m_AppStartTime) + ",U02302=" + SetDBUTCDateTime(m_AppEndTime) + ",U02901=" + SetDBUTCDateTime(m_CreateTime) + ",U02902=" + SetDBUTCDateTime(m_UpdateTime) + ",U02903=" + SetDBInt(m_UpdateCount)
                + " WHERE U02000 = " + SetDBString(m_OwnerAppID) + " AND U02903 = " + SetDBInt(m_RecoverUpCount);
        }
        /// <summary>
        /// アプリ管理テーブルのDELETE文を生成する。
        /// </summary>
        /// <returns>生成されたDELETE文。</returns>
        protected virtual string DeleteSQL() {
            // GetValue and the recover snapshot run as for insert and update; the timestamps are
            // not changed here but are still saved for RecoverMethod.
            GetValue();
            m_RecoverUpCount = m_UpdateCount;
            m_RecoverCreateDate = new UTCDateTime(m_CreateTime.DateTime);
            m_RecoverUpDateDate = new UTCDateTime(m_UpdateTime.DateTime);
            // The in-memory count is bumped as in UpdateSQL, so the WHERE clause must use the
            // saved m_RecoverUpCount, the value the stored row is expected to hold.
            m_UpdateCount++;
            return "DELETE FROM U02T "
                + " WHERE U02000 = " + SetDBString(m_OwnerAppID) + " AND U02903 = " + SetDBInt(m_RecoverUpCount);
        }
        /// <summary>
        /// アプリ管理テーブルのレコードをセットする。
        /// </summary>
        /// <param name="inReader">データリーダー</param>
        protected virtual void SetRecord(DBReaderBase inReader) {
            // Reads the ten columns by name; U02002 is cast straight to AppTypeCode, so an integer
            // with no named enum member still loads without error.
            m_OwnerAppID = inReader.GetDBString("U02000");
            m_OwnerID = inReader.GetDBString("U02001");
            m_AppType = (AppTypeCode)inReader.GetDBInt("U02002");
            m_AppOwnerID = inReader.GetDBString("U02003");
            m_AppOwnerCD = inReader.GetDBString("U02004");
            m_AppStartTime = inReader.GetDBUTCDateTime("U02301");
            m_AppEndTime = inReader.GetDBUTCDateTime("U02302");
            m_CreateTime = inReader.GetDBUTCDateTime("U02901");
            m_UpdateTime = inReader.GetDBUTCDateTime("U02902");
            m_UpdateCount = inReader.GetDBInt("U02903");
            // SetValue runs last, after every base field is filled from the record.
            SetValue();
        }
        /// <summary>
        /// ユーザ項目のレコードをセットする。
        /// </summary>
        protected virtual void SetValue() {
        }
        /// <summary>
        /// ユーザ項目のレコードを取得する。
        /// </summary>
        protected virtual void GetValue() {
        }
        /// <summary>
        /// ユーザ項目のレコードをクリアする。
        /// </summary>
        protected virtual void ClearValue() {
        }
        /// <summary>
        /// アプリ管理テーブルのリカバーメソッド。
        /// </summary>
        protected virtual void RecoverMethod() {
            // Puts back the count and timestamps saved by the most recent InsertSQL, UpdateSQL or
            // DeleteSQL; every other field, including local edits, is left as it is.
            m_UpdateCount = m_RecoverUpCount;
            m_UpdateTime = new UTCDateTime(m_RecoverUpDateDate.DateTime);
            m_CreateTime = new UTCDateTime(m_RecoverCreateDate.DateTime);
        }
        /// <summary>
        /// アプリ管理テーブルのオブジェクトをリフレッシュする。
        /// </summary>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        public virtual void Refresh(DBConnectionBase inConnection) {
            TBLOwnerApp aTemp;
            // Reloads by the current ID; a null from GetTBLOwnerApp (zero or several matches)
            // becomes a DBUserException, and this object is not changed.
            aTemp = TBLOwnerApp.GetTBLOwnerApp(m_OwnerAppID, inConnection);
            if (aTemp == null) {
                throw new DBUserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(aTemp);
        }
        /// <summary>
        /// アプリ管理テーブルのロックしたテーブルのオブジェクトをリフレッシュする。
        /// </summary>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        public virtual void RefreshWithLock(DBConnectionBase inConnection) {
            TBLOwnerApp aTemp;
            // The lock lookup itself throws DBUserException when the connection has no open
            // transaction, before the not-found check is reached.
            aTemp = TBLOwnerApp.GetTBLOwnerAppWithLock(m_OwnerAppID, inConnection);
            if (aTemp == null) {
                throw new DBUserException("Refresh Error -- Data Not Found");
            }
            SetRefresh(aTemp);
        }
        /// <summary>
        /// 更新カウントをチェックして、アプリ管理テーブルのオブジェクトをリフレッシュする。
        /// </summary>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        public virtual bool RefreshWithCheck(DBConnectionBase inConnection) {
            TBLOwnerApp aTemp;
            // Unlike Refresh, a missing record gives false rather than an exception.
            aTemp = TBLOwnerApp.GetTBLOwnerApp(m_OwnerAppID, inConnection);
            if (aTemp == null) {
                return false;
            }
            // A differing count means the stored row changed since this object read it, e.g. local
            // 3 against stored 4; the method returns false and keeps the local values untouched.
            if (m_UpdateCount != aTemp.UpdateCount) {
                return false;
            }
            SetRefresh(aTemp);
            return true;
        }
        /// <summary>
        /// 更新カウントをチェックして、アプリ管理テーブルのロックしたテーブルのオブジェクトをリフレッシュする。
        /// </summary>
        /// <param name="inConnection">データベースの接続オブジェクト。</param>
        public virtual bool RefreshWithLockCheck(DBConnectionBase inConnection) {
            TBLOwnerApp aTemp;
            // Same check as RefreshWithCheck on the locking read, which still throws if no
            // transaction is open.
            aTemp = TBLOwnerApp.GetTBLOwnerAppWithLock(m_OwnerAppID, inConnection);
            if (aTemp == null) {
                return false;
            }
            if (m_UpdateCount != aTemp.UpdateCount) {
                return false;
            }
            SetRefresh(aTemp);
            return true;
        }
        /// <summary>
        /// アプリ管理テーブルのレコードをセットする。
        /// </summary>
        /// <param name="inTBLOwnerApp">リフレッシュ対象のレコード。</param>
        private void SetRefresh(TBLOwnerApp inTBLOwnerApp) {
            // Copies every base field from the fresh record, including the ID, times and count
            // that have no public setter, then calls SetValue so subclass fields follow.
            m_OwnerAppID = inTBLOwnerApp.OwnerAppID;
            m_OwnerID = inTBLOwnerApp.OwnerID;
            m_AppType = inTBLOwnerApp.AppType;
            m_AppOwnerID = inTBLOwnerApp.AppOwnerID;
            m_AppOwnerCD = inTBLOwnerApp.AppOwnerCD;
            m_AppStartTime = inTBLOwnerApp.AppStartTime;
            m_AppEndTime = inTBLOwnerApp.AppEndTime;
            m_CreateTime = inTBLOwnerApp.CreateTime;
            m_UpdateTime = inTBLOwnerApp.UpdateTime;
            m_UpdateCount = inTBLOwnerApp.UpdateCount;
            SetValue();
        }
        # endregion
        # region シリアライズ：デシリアライズ
        /// <summary>
        /// アプリ管理テーブルのコンストラクタ。
        /// </summary>
        /// <param name="inEncodedObject">アプリ管理テーブルの文字列をシリアライズ化したBase64文字列。</param>
        public TBLOwnerApp_Base(string inEncodedObject)
            : base() {
            // Calls base() rather than the reader constructor; the fields come from the Base64
            // string through the private SetRecord(string) overload.
            SetInterface(new DBCallBackDelegate(InsertSQL), new DBCallBackDelegate(UpdateSQL), new DBCallBackDelegate(DeleteSQL), new ClearCallBackDelegate(ClearRecord), new RecoverCallBackDelegate(RecoverMethod));
            Clear();
            SetRecord(inEncodedObject);
        }
        /// <summary>
        /// アプリ管理テーブルの内部クラスのシリアライズ化Base64文字列プロパティ。
        /// </summary>
        public virtual string EncodedObject {
            // The getter serialises the current fields through GetRecord; the setter overwrites
            // them from a string in the same layout.
            get { return GetRecord(); }
            set { SetRecord(value); }
        }
        /// <summary>
        /// アプリ管理テーブルのレコードを取得する。
        /// </summary>
        /// <returns>アプリ管理テーブルのシリアライズ化Base64文字列。</returns>
        private string GetRecord() {
            GetValue();
            // Ten slots in fixed order, 0 the ID through 9 the update count; type and count are
            // stored as decimal text and the four times with milliseconds, and SetRecord(string)
            // reads the same indices back.
            return new BSTRX(10) { [0] = m_OwnerAppID, [1] = m_OwnerID, [2] = Convert.ToString((int)m_AppType), [3] = m_AppOwnerID, [4] = m_AppOwnerCD, [5] = m_AppStartTime.SaveDateTimeWithMillisec, [6] = m_AppEndTime.SaveDateTimeWithMillisec, [7] = m_CreateTime.SaveDateTimeWithMillisec, [8] = m_UpdateTime.SaveDateTimeWithMillisec, [9] = m_UpdateCount.ToString() }.Base64Extension;
        }
        /// <summary>
        /// アプリ管理テーブルのレコードをセットする。
        /// </summary>
        /// <param name="inBase64">アプリ管理テーブルのシリアライズ化された文字列。</param>
        private void SetRecord(string inBase64) {
            // Parses in the BSTRX Base64Extension style; slot indices must match GetRecord.
            BSTRX aByteSTR = new BSTRX(inBase64, BSTRX.StringStyle.Base64Extension);
            m_OwnerAppID = aByteSTR[0];
            m_OwnerID = aByteSTR[1];
            // int.Parse throws FormatException if slot 2, or slot 9 below, does not hold an
            // integer, leaving the object partly filled.
            m_AppType = (AppTypeCode)int.Parse(aByteSTR[2]);
            m_AppOwnerID = aByteSTR[3];
            m_AppOwnerCD = aByteSTR[4];
            m_AppStartTime = new UTCDateTime(aByteSTR[5]);
            m_AppEndTime = new UTCDateTime(aByteSTR[6]);
            m_CreateTime = new UTCDateTime(aByteSTR[7]);
            m_UpdateTime = new UTCDateTime(aByteSTR[8]);
            m_UpdateCount = int.Parse(aByteSTR[9]);
            SetValue();
        }
        /// <summary>
        /// アプリ管理ID
        /// </summary>
        public virtual string OwnerAppID { get { return m_OwnerAppID; } }
        /// <summary>
        /// 利用者ID
        /// </summary>
        public virtual string OwnerID { get { return m_OwnerID; } set { m_OwnerID = value; } }
        /// <summary>
        /// ｱﾌﾟﾘ種別
        /// </summary>
        public virtual AppTypeCode AppType { get { return m_AppType; } set { m_AppType = value; } }
        /// <summary>
        /// ｱﾌﾟﾘ所有者ID
        /// </summary>
        public virtual string AppOwnerID { get { return m_AppOwnerID; } set { m_AppOwnerID = value; } }
        /// <summary>
        /// アプリ所有者CD
        /// </summary>
        public virtual string AppOwnerCD { get { return m_AppOwnerCD; } set { m_AppOwnerCD = value; } }
        /// <summary>
        /// ｱﾌﾟﾘ開始日時
        /// </summary>
        public virtual UTCDateTime AppStartTime { get { return m_AppStartTime; } set { m_AppStartTime = value; } }
        /// <summary>
        /// ｱﾌﾟﾘ終了日時
        /// </summary>
        public virtual UTCDateTime AppEndTime { get { return m_AppEndTime; } set { m_AppEndTime = value; } }
        /// <summary>
        /// 作成日時
        /// </summary>
        public virtual UTCDateTime CreateTime { get { return m_CreateTime; } }
        /// <summary>
        /// 更新日時
        /// </summary>
        public virtual UTCDateTime UpdateTime { get { return m_UpdateTime; } }
        /// <summary>
        /// 更新カウント
        /// </summary>
        public virtual int UpdateCount { get { return m_UpdateCount; } }
        # endregion
    }
}
