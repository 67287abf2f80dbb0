/*
 * Maps rows of table T01T, keyed by column T01000, to TBLCalendar instances by way of
 * TBLCalendar_Base. The class adds no fields or behaviour of its own beyond lookup. Its static
 * methods run a SELECT through DBTableSQL.GetTBL, which calls Creator for each row, and then cast
 * the results into a typed array or a single instance. Locking reads need an open transaction, and
 * single-row lookups return null unless exactly one row comes back.
 */
using lorrevia.com.Bridge.DB;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// カレンダー 
    /// </summary>
    public class TBLCalendar : TBLCalendar_Base
    {
        #region Constructor
        
        /// <summary>初期コンストラクタ</summary> 
        public TBLCalendar() : base()
        { 
            // none  
        }
        
        /// <summary>
        /// Row constructor used by Creator; all column reading happens in the base.
        /// </summary>
        public TBLCalendar(DBReaderBase inReader) : base(inReader)
        {
            // none
        }     
               
        /// <summary>
        /// Rebuilds an instance from an encoded string; decoding is left to the base.
        /// </summary>
        public TBLCalendar(string inEncodedObject) : base(inEncodedObject)
        {
            // none 
        }

        #endregion
        
        #region Method  
        #endregion
        #region Prop
        #endregion

        #region Get
            #region　テーブル取得
            /// <summary>
            /// カレンダーリスト取得
            /// TBLCalendarの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLCalendarの配列</returns>
            public static TBLCalendar[] GetTBLCalendars(string inSelect, DBConnectionBase inConnection)
            {
                // GetTBL runs the caller's SELECT and creates one TBLCalendar per row through
                // Creator; the timeout overload below differs only in passing inCommandTimeout on.
                return doGetTBLCalendars(DBTableSQL.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// カレンダーリスト取得
            /// TBLCalendarの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLCalendarの配列</returns>
            public static TBLCalendar[] GetTBLCalendars(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
            {
                return doGetTBLCalendars(DBTableSQL.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator),inCommandTimeout));
            }
            /// <summary>
            /// カレンダー取得
            /// TBLCalendarを返します。
            /// </summary>
            /// <param name="inPrimaryKey">カレンダーID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLCalendarクラスのインスタンス</returns>
            public static TBLCalendar GetTBLCalendar(string inPrimaryKey, DBConnectionBase inConnection)
            {
                // Fills c_UniqueSelect with table T01T, key column T01000 and the key formatted by
                // SetDBString, then keeps the result only if exactly one row matched.
                return doGetTBLCalendar(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "T01T", "T01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// カレンダー取得
            /// TBLCalendarを返します。
            /// </summary>
            /// <param name="inPrimaryKey">カレンダーID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLCalendarクラスのインスタンス</returns>
            public static TBLCalendar GetTBLCalendar(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
            {
                return doGetTBLCalendar(DBTableSQL.GetTBL(string.Format(c_UniqueSelect, "T01T", "T01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
            }
            /// <summary>
            /// カレンダー取得（排他つき）
            /// TBLCalendarを返します。
            /// </summary>
            /// <param name="inPrimaryKey">カレンダーID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLCalendarクラスのイスタンス</returns>
            public static TBLCalendar GetTBLCalendarWithLock(string inPrimaryKey, DBConnectionBase inConnection)
            {
                // Throws UserException before querying when the connection has no open
                // transaction, because the locking select is only accepted inside one.
                if (inConnection.InTransaction == false)
                {
                    throw new UserException("Transaction Error");
                }
                return doGetTBLCalendar(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "T01T", "T01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// カレンダー取得（排他つき）
            /// TBLCalendarを返します。
            /// </summary>
            /// <param name="inPrimaryKey">カレンダーID</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLCalendarクラスのイスタンス</returns>
            public static TBLCalendar GetTBLCalendarWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
            {
                if (inConnection.InTransaction == false)
                {
                    throw new UserException("Transaction Error");
                }
                return doGetTBLCalendar(DBTableSQL.GetTBL(string.Format(c_UniqueSelectLock, "T01T", "T01000", DBTableSQL.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
            }
            /// <summary>
            /// カレンダーリスト取得(開始行指定)
            /// TBLCalendarの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inRowNumber">取得数(指定行以下切り捨て)</param>
            /// <param name="inOffset">取得開始行(１以上)</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <returns>TBLCalendarの配列</returns>
            public static TBLCalendar[] GetTBLCalendarsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
            {
                // Paging is done by GetTBL from the row count and start row; the result is
                // converted like the unpaged list.
                return doGetTBLCalendars(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
            }
            /// <summary>
            /// カレンダーリスト取得(開始行指定)
            /// TBLCalendarの配列を返します。
            /// </summary>
            /// <param name="inSelect">検索SQL</param>
            /// <param name="inRowNumber">取得数(指定行以下切り捨て)</param>
            /// <param name="inOffset">取得開始行(１以上)</param>
            /// <param name="inConnection">データベースコネクション</param>
            /// <param name="inCommandTimeout">SQL実行タイムアウト時間(秒)</param>
            /// <returns>TBLCalendarの配列</returns>
            public static TBLCalendar[] GetTBLCalendarsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
            {
                return doGetTBLCalendars(DBTableSQL.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
            }
            /// <summary>
            /// TBLCalendar生成
            /// </summary>
            /// <param name="inTableBases">DBTableBase</param>
            /// <returns>TBLCalendarインスタンス</returns>
            private static TBLCalendar[] doGetTBLCalendars(DBTableBase[] inTableBases)
            {
                // The cast holds for results built by Creator, which only creates TBLCalendar; an
                // empty result gives an empty array.
                List<TBLCalendar> list = new List<TBLCalendar>();
                foreach (DBTableBase tableBase in inTableBases)
                {
                    list.Add((TBLCalendar)tableBase);
                }
                return (list.ToArray());
            }
            /// <summary>
            /// TBLCalendar生成
            /// </summary>
            /// <param name="inTableBases">DBTableBase</param>
            /// <returns>TBLCalendarインスタンス</returns>
            private static TBLCalendar doGetTBLCalendar(DBTableBase[] inTableBases)
            {
                // No match or several matches both return null, so callers must check for null
                // before use.
                if (inTableBases.Length == 1)
                {
                    return ((TBLCalendar)inTableBases[0]);
                }
                return null;
            }
            /// <summary>
            /// TBLCalendar生成用
            /// </summary>
            /// <param name="inReader">Reader</param>
            /// <returns>インスタンス</returns>
            private static TBLCalendar Creator(DBReaderBase inReader)
            {
                // Passed to GetTBL as the NewObjectDelegate and called once for each row read.
                return new TBLCalendar(inReader);
            }
            #endregion
        #endregion

        #region Set

        #endregion
    }
}
