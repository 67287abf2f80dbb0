/*
 * Reads and writes rows of table S33T. Each row holds one node's use month (S33001), a service
 * period clipped to that month, and a packed S33101 string with the node code, price-junction
 * settings and usage counters. Rows are built in one of two ways: SetRecord fills them from a
 * SqlDataReader for key lookups, lists and paged scripts, or the constructor builds them from a
 * TBLNode and a TBLNodePriceJunction after SetTimeInMonth has set the shared month bounds. Insert,
 * Update and Delete each require exactly one affected row, and Update and Delete match on key
 * S33000 plus counter S33903. DeleteMonth clears one month for each owner that Z01T returns.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
  /// <summary>
  /// DBの該当テーブルを表すクラスです。
  /// </summary>
  public class TBLNodePayment : TBLBaseOwner
  {
    #region 1.静的メンバ変数  
    
    
    /// <summary>
    /// Full statement for a lookup by primary key S33000; {0} receives the key already formatted by
    /// DBControl.SetDBString.
    /// </summary>
    private const string c_UniqueSelect = "Select * From S33T Where S33000 = {0}";
    /// <summary>
    /// Same lookup with UPDLOCK, which in SQL Server holds an update lock on the row until the
    /// surrounding transaction ends. For that reason only the UCSDBTransactionOwner overloads use
    /// it.
    /// </summary>
    private const string c_UniqueSelectLock = "Select * From S33T with (UPDLOCK) Where S33000 = {0}";
    
    #endregion

    #region 2.静的メンバ関数

    /// <summary>
    /// 指定した月の明細データを削除します。
    /// </summary>
    /// <param name="inUCSDBConnectCommon">接続文字列情報を指定します。</param>
    /// <param name="inYYYYMM">削除する対象年月を指定します。</param>
    /// <param name="outDeleteS33T">削除したレコード数が返却されます。</param>
    public static void DeleteMonth(UCSDBConnectCommon inUCSDBConnectCommon, int inYYYYMM, out int outDeleteS33T)
    {
      // Starts the running total at zero; each owner's deleted row count is then added to it.
      outDeleteS33T = 0;

      //- 全てのオーナーから満たすものを検索します。
      foreach (TBLOwner rowOwner in TBLOwner.GetTBLOwners("Select * From Z01T Order by Z01001", inUCSDBConnectCommon))
      {
        //- オーナー切替
        using (var ucsdb = new UCSDBConnectOwner(inUCSDBConnectCommon.APPName, rowOwner))
        {
          // Runs against a connection switched to this owner, so each owner's S33T is cleared for
          // the month separately. If one owner throws, the loop stops and later owners are not
          // visited.
          outDeleteS33T += ExecuteNonQuery(string.Format("Delete From S33T where S33001 = {0}", DBControl.SetDBInt(inYYYYMM)), ucsdb);
        }
      }
    }
    
    /// <summary>
    /// データベースからレコードを取得し、それを元にクラス配列を作成します。
    /// </summary>
    /// <param name="inSelect">レコードを抽出するWhere句とOrder句指定してください。</param>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <returns>テーブルクラスの配列が返却されます。</returns>
    public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner)
    {
      // inSelect goes unchanged to GetSQLCommand, the same helper that receives the complete
      // SELECT text in GetTBLNodePayment. Each returned row must carry every S33 column that
      // SetRecord reads.
      return doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBConnectOwner));
    }
    
    /// <summary>
    /// データベースからレコードを取得し、それを元にクラス配列を作成します。
    /// </summary>
    /// <param name="inSelect">レコードを抽出するWhere句とOrder句指定してください。</param>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    /// <returns>テーブルクラスの配列が返却されます。</returns>
    public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
    {
      return doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBConnectOwner, inCommandTimeout));
    }
    
    /// <summary>
    /// データベースからレコードを取得し、それを元にクラス配列を作成します。
    /// </summary>
    /// <param name="inSelect">レコードを抽出するWhere句とOrder句指定してください。</param>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <returns>テーブルクラスの配列が返却されます。</returns>
    public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner)
    {
      return doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBTransactionOwner));
    }
    
    /// <summary>
    /// データベースからレコードを取得し、それを元にクラス配列を作成します。
    /// </summary>
    /// <param name="inSelect">レコードを抽出するWhere句とOrder句指定してください。</param>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    /// <returns>テーブルクラスの配列が返却されます。</returns>
    public static TBLNodePayment[] GetTBLNodePayments(string inSelect, UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
    {
      return doGetTBLNodePayments(GetSQLCommand(inSelect, inUCSDBTransactionOwner, inCommandTimeout));
    }

    /// <summary>
    /// データベースからレコードを取得し、テーブルクラスの配列を返却します。
    /// </summary>
    /// <param name="incmd">SqlCommandを指定してください。</param>
    /// <returns>テーブルクラスの配列が返却されます。</returns>
    private static TBLNodePayment[] doGetTBLNodePayments(SqlCommand incmd)
    {
      // Builds one instance per row in reader order; a query with no rows gives an empty array,
      // not null.
      var rtn_TBLs = new List<TBLNodePayment>();

      using (SqlDataReader reader = incmd.ExecuteReader())
      {
        while (reader.Read())
        {
          TBLNodePayment tbl = new TBLNodePayment(reader);
          rtn_TBLs.Add(tbl);
        }
      }
      return rtn_TBLs.ToArray();
    }
    
    /// <summary>
    /// プライマリーキーを指定して、データベースからレコードを取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inPrimaryKey">プライマリーキーを指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    public static TBLNodePayment GetTBLNodePayment(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey)
    {
      // Formats the key with SetDBString, puts it into c_UniqueSelect, and returns the first
      // matching row or null.
      return doGetTBLNodePayment(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner));
    }

    /// <summary>
    /// プライマリーキーを指定して、データベースからレコードを取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inPrimaryKey">プライマリーキーを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    public static TBLNodePayment GetTBLNodePayment(UCSDBConnectOwner inUCSDBConnectOwner, string inPrimaryKey, int inCommandTimeout)
    {
      return doGetTBLNodePayment(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBConnectOwner, inCommandTimeout));
    }
    
    /// <summary>
    /// プライマリーキーを指定して、データベースからレコードを取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inPrimaryKey">プライマリーキーを指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    public static TBLNodePayment GetTBLNodePayment(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
    {
      return doGetTBLNodePayment(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
    }

    /// <summary>
    /// プライマリーキーを指定して、データベースからレコードを取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inPrimaryKey">プライマリーキーを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    public static TBLNodePayment GetTBLNodePayment(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
    {
      return doGetTBLNodePayment(GetSQLCommand(string.Format(c_UniqueSelect, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
    }

    /// <summary>
    /// プライマリーキーを指定して、データベースからレコードをロックしつつ取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inPrimaryKey">プライマリーキーを指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    public static TBLNodePayment GetTBLNodePaymentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey)
    {
      // Reads the row under UPDLOCK, so another transaction asking for the same lock waits until
      // this one commits or rolls back; useful before an Update within the same transaction.
      return doGetTBLNodePayment(GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner));
    }

    /// <summary>
    /// プライマリーキーを指定して、データベースからレコードをロックしつつ取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inPrimaryKey">プライマリーキーを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    public static TBLNodePayment GetTBLNodePaymentWithLock(UCSDBTransactionOwner inUCSDBTransactionOwner, string inPrimaryKey, int inCommandTimeout)
    {
      return doGetTBLNodePayment(GetSQLCommand(string.Format(c_UniqueSelectLock, DBControl.SetDBString(inPrimaryKey)), inUCSDBTransactionOwner, inCommandTimeout));
    }
    
    /// <summary>
    /// データベースからレコードを取得し、それを元にクラスを生成します。
    /// </summary>
    /// <param name="incmd">SqlCommandを指定してください。</param>
    /// <returns>テーブルクラスが返却されます。もしデータが見つからなければnullを返却します。</returns>
    private static TBLNodePayment doGetTBLNodePayment(SqlCommand incmd)
    {
      // Any rows after the first are ignored; since the query filters on the key S33000, at most
      // one is expected.
      using(var sqlReader = incmd.ExecuteReader())
      {
        // An empty result returns null before Read is attempted, which is the documented not-found
        // value.
        if (sqlReader.HasRows == false) return null;
        if (sqlReader.Read() == false) return null;

        return new TBLNodePayment(sqlReader);
      }
    }
       
    #endregion

    #region 3.public メンバ変数
    
    #endregion

    #region 4.private 静的メンバ変数








    #endregion

    #region 5.private メンバ変数


    #endregion

    #region 6.public メンバ変数の操作

    #endregion
    
    #region 7.private メンバ変数の操作
    
    #endregion
    
    #region 8.静的メンバ関数

    #endregion
    
    #region 9.public static 静的メンバ変数の操作

    /// <summary>
    /// 請求対象期間の最小値を返却します。
    /// </summary>
    public static UTCDateTime MinimumTimeInMonth { get; private set; }
    /// <summary>
    /// 請求対象期間の最大値を返却します。
    /// </summary>
    public static UTCDateTime MaximumTimeInMonth { get; private set; }

    /// <summary>
    /// 請求対象年月を基に最小時刻、最大時刻を作成し格納します。
    /// </summary>
    /// <param name="inUseMonth">請求を行う対象年月</param>
    public static void SetTimeInMonth(int inUseMonth)
    {
      // 請求対象年月の1日を基に最小時刻値を作成
      MinimumTimeInMonth = new UTCDateTime(inUseMonth.ToString() + "01", true);
      // 請求対象月の最小時刻の次月の最小時刻から1ミリ秒引いた値を最大時刻として保持させる
      var nextmonth = MinimumTimeInMonth.LocalDateTime;
      // Worked example: inUseMonth 202402 gives "20240201" and a minimum of Feb 1 00:00. Adding
      // one month gives Mar 1, and subtracting 1 ms gives Feb 29 23:59:59.999 as the maximum. Both
      // values are static, so they are shared by every instance in the process and hold one
      // billing month at a time.
      nextmonth = nextmonth.AddMonths(1);
      MaximumTimeInMonth = new UTCDateTime(nextmonth.AddMilliseconds(-1), true);
    }
    
    #endregion

    #region 10.コンストラクタ(デストラクタ)

    /// <summary>
    /// プライマリーキーが空のインスタンスを生成します。
    /// </summary>
    /// <param name="inUseMonth">利用年月、請求の対象とする年月</param>
    /// <param name="inTBLNode">課金する物のノード情報</param>
    /// <param name="inTBLNodePriceJunction">課金単価情報</param>
    public TBLNodePayment(int inUseMonth, TBLNode inTBLNode, TBLNodePriceJunction inTBLNodePriceJunction)
    {
      //- メンバ変数を初期化します。
      ClearRecord();

      // Precondition: SetTimeInMonth must already have run for this month, because the clipping
      // below compares against the static Minimum/MaximumTimeInMonth. Example: month Feb 2024,
      // junction period Jan 15 to Feb 10 gives a row period of Feb 1 00:00 to Feb 10.
      UseMonth = inUseMonth;
      // メンバ変数代入

      // 開始日時
      // 最小時刻よりも価格単価情報の開始日時が小さいかで、使用開始日時を分岐
      if (inTBLNodePriceJunction.ServiceStartTime.DateTime < TBLNodePayment.MinimumTimeInMonth.DateTime)
      {
        // 利用計上明細レコードの開始日時は月初日１日の0時0分0秒とする
        ServiceStartTime = TBLNodePayment.MinimumTimeInMonth;
      }
      else
      {
        // 利用計上明細レコードの開始日時は、継承元の開始日時の値とする
        ServiceStartTime = inTBLNodePriceJunction.ServiceStartTime;
      }

      // 終了日時
      // 最大時刻よりも価格単価情報の終了日時に指定されている値が大きいかで、使用終了日時を分岐
      if (inTBLNodePriceJunction.ServiceEndTime.DateTime > TBLNodePayment.MaximumTimeInMonth.DateTime)
      {
        // 利用計上明細レコードの終了日時は月末日の23時59分59秒999とする
        ServiceEndTime = TBLNodePayment.MaximumTimeInMonth;
      }
      else
      {
        // 利用計上明細レコードの終了日時は、継承元の終了日時の値とする
        ServiceEndTime = inTBLNodePriceJunction.ServiceEndTime;
      }

      //=ノードID
      NodeID = inTBLNode.NodeID;

      // These values are not separate columns; the Information getter packs them into S33101. The
      // usage counters AgentHours through APIWatchDays stay 0 from ClearRecord until the caller
      // sets them.
      NodeCD = inTBLNode.NodeCD;
      NodePriceJunctionID = inTBLNodePriceJunction.NodePriceJunctionID;
      StatisticsLimitDays = inTBLNodePriceJunction.StatisticsLimitDays;
      EndpointWatchMaxNumber = inTBLNodePriceJunction.EndpointWatchMaxNumber;
      AllowAPIWatch = inTBLNodePriceJunction.AllowAPIWatch;

    }

    /// <summary>
    /// SqlDataReaderを基にインスタンスを生成し、値を格納します。
    /// </summary>
    /// <param name="inSqlReader">SqlDataReaderを指定してください。</param>
    public TBLNodePayment(SqlDataReader inSqlReader)
    {
      //- メンバ変数に値を格納します。
      SetRecord(inSqlReader);
    }

    #endregion

    #region 11.private メンバ関数

    /// <summary>
    /// レコードを挿入するSQL文を返却します。
    /// </summary>
    /// <returns>SQL文が返却されます。</returns>
    private string InsertSQL()
    {
      // Both timestamps get the same current instant. Unlike Update, nothing restores them if the
      // insert then fails.
      CreateTime = UTCDateTime.NowDateTime;
      UpdateTime.DateTime = CreateTime.DateTime;

      // The Information getter is evaluated while this string is built, so the counters must be
      // set before Insert to be stored.
      return "insert into S33T " +
          "(S33000,S33001,S33002,S33003,S33004,S33101,S33901,S33902,S33903) " +
          "values (" +
          DBControl.SetDBString(NodePaymentID) + "," +
          DBControl.SetDBInt(UseMonth) + "," +
          DBControl.SetDBString(NodeID) + "," +
          DBControl.SetDBUTCDateTime(ServiceStartTime) + "," +
          DBControl.SetDBUTCDateTime(ServiceEndTime) + "," +
          DBControl.SetDBString(Information) + "," +
          DBControl.SetDBUTCDateTime(CreateTime) + "," +
          DBControl.SetDBUTCDateTime(UpdateTime) + "," +
          DBControl.SetDBInt(UpdateCount) + ")";
    }

    /// <summary>
    /// レコードを更新するSQL文を返却します。
    /// </summary>
    /// <param name="inUpCount">プライマリーキーに該当するレコードの排他更新用のカウンターを指定してください。</param>
    /// <returns>SQL文が返却されます。</returns>
    private string UpdateSQL(int inUpCount)
    {
      // Raises the local counter first and writes the new value to S33903, while the WHERE clause
      // matches the caller's inUpCount. The row therefore changes only if the stored counter still
      // equals inUpCount.
      UpdateCount += 1;
      UpdateTime = UTCDateTime.NowDateTime;

      // S33901 is written back with its current in-memory value, so CreateTime stays as loaded.
      return "UPDATE S33T SET " +
          "S33001=" + DBControl.SetDBInt(UseMonth) + "," +
          "S33002=" + DBControl.SetDBString(NodeID) + "," +
          "S33003=" + DBControl.SetDBUTCDateTime(ServiceStartTime) + "," +
          "S33004=" + DBControl.SetDBUTCDateTime(ServiceEndTime) + "," +
          "S33101=" + DBControl.SetDBString(Information) + "," +
          "S33901=" + DBControl.SetDBUTCDateTime(CreateTime) + "," +
          "S33902=" + DBControl.SetDBUTCDateTime(UpdateTime) + "," +
          "S33903=" + DBControl.SetDBInt(UpdateCount) +
          " WHERE S33000 = " + DBControl.SetDBString(NodePaymentID) +
          " and   S33903 = " + DBControl.SetDBInt(inUpCount);
    }

    /// <summary>
    /// メンバ変数を初期化します。
    /// </summary>
    private void ClearRecord()
    {
      //プライマリーキー
      NodePaymentID = GUID.GetGUID();
      UseMonth = 0;
      NodeID = string.Empty;
      ServiceStartTime = UTCDateTime.MinDateTime;
      ServiceEndTime = UTCDateTime.MaxDateTime;
      // Assigning an empty string runs the Information setter's empty branch, which resets NodeCD,
      // the price settings and every usage counter.
      Information = string.Empty;
      CreateTime = UTCDateTime.InitialDateTime;
      UpdateTime = UTCDateTime.InitialDateTime;
      UpdateCount = 0;
    }

    /// <summary>
    /// メンバ変数に値を格納します。
    /// </summary>
    /// <param name="inSqlReader">SqlDataReaderを指定してください。</param>
    private void SetRecord(SqlDataReader inSqlReader)
    {
      //プライマリーキー
      NodePaymentID = DBControl.GetDBString(inSqlReader["S33000"]);
      UseMonth = DBControl.GetDBInt(inSqlReader["S33001"]);
      NodeID = DBControl.GetDBString(inSqlReader["S33002"]);
      ServiceStartTime = DBControl.GetDBUTCDateTime(inSqlReader["S33003"]);
      ServiceEndTime = DBControl.GetDBUTCDateTime(inSqlReader["S33004"]);
      // The Information setter unpacks S33101 here into NodeCD, the price settings and the
      // counters. A malformed stored value makes int.Parse or bool.Parse throw while the row is
      // loaded.
      Information = DBControl.GetDBString(inSqlReader["S33101"]);
      CreateTime = DBControl.GetDBUTCDateTime(inSqlReader["S33901"]);
      UpdateTime = DBControl.GetDBUTCDateTime(inSqlReader["S33902"]);
      UpdateCount = DBControl.GetDBInt(inSqlReader["S33903"]);
    }
    
    #endregion

    #region 12.public メンバ関数

    //- 金額計算時に必要になる情報を生成時に取得して、それを保持しておく
    /// <summary>
    /// プライマリーキーを返却します。
    /// </summary>
    public string NodePaymentID { get; private set; }
    /// <summary>
    /// 利用年月を返却します。
    /// </summary>
    public int UseMonth { get; private set; }
    /// <summary>
    /// 料金計上明細対象のノードIDを取得してください。
    /// </summary>
    public string NodeID { get; private set; }

    //＝Node料金運用開始日時
    /// <summary>
    /// 対象ノードの料金適用開始日時を取得してください。
    /// </summary>
    public UTCDateTime ServiceStartTime { get; private set; }

    //＝Node料金運用終了日時
    /// <summary>
    /// 対象ノードの料金適用終了日時を取得してください。
    /// </summary>
    public UTCDateTime ServiceEndTime { get; private set; }

    /// <summary>
    /// 以下の情報をまとめた文字列を取得、格納します。
    /// ノードコード
    /// 統計情報取得期限
    /// エンドポイント監視（件数）
    /// APIの監視有無
    /// エージェント計上時間
    /// カスタム０計上時間
    /// カスタム１計上時間
    /// エンドポイント監視対象計上日数
    /// API監視対象計上日数
    /// 利用している料金単価情報のプライマリーキー
    /// </summary>
    private string Information
    {
      get
      {
        // Builds a fresh 10-item BSTRX on every read, so the stored text always reflects the
        // current property values. The index order must match the setter below; bools go in as
        // "True"/"False", which bool.Parse reads back.
        return new BSTRX(10)
        {
          //= Nodeコード
          [0] = NodeCD,
          //= 統計情報取得期限
          [1] = StatisticsLimitDays.ToString(),
          //= エンドポイント監視（件数）
          [2] = EndpointWatchMaxNumber.ToString(),
          //= APIの監視有無
          [3] = AllowAPIWatch.ToString(),
          //= エージェント計上時間
          [4] = AgentHours.ToString(),
          //= カスタム０計上時間
          [5] = Custom0Hours.ToString(),
          //= カスタム１計上時間
          [6] = Custom1Hours.ToString(),
          //= エンドポイント監視対象計上日数
          [7] = EndpointWatchDays.ToString(),
          //= API監視対象計上日数
          [8] = APIWatchDays.ToString(),
          //= 利用している料金単価情報のプライマリーキー
          [9] = NodePriceJunctionID 
        }.Base64Extension;
      }

      set
      {
        // An empty value comes from ClearRecord and resets every packed field to its zero value.
        if (value.Length == 0)
        {
          //- テーブルクラスを生成したとき
          NodeCD               = string.Empty;
          StatisticsLimitDays      = 0;
          EndpointWatchMaxNumber       = 0;
          AllowAPIWatch  = false;
          AgentHours       = 0;
          Custom0Hours         = 0;
          Custom1Hours         = 0;
          EndpointWatchDays = 0;
          APIWatchDays        = 0;
          NodePriceJunctionID               = string.Empty;
        }
        else
        {
          //- データベースから値を格納するとき
          //= BSTRXオブジェクトを生成する
          BSTRX bstrx = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
          // Items 0 to 8 are required; a value with fewer items fails before the length check
          // below is reached.
          NodeCD               = bstrx[0];
          StatisticsLimitDays      = int.Parse(bstrx[1]);
          EndpointWatchMaxNumber       = int.Parse(bstrx[2]);
          AllowAPIWatch  = bool.Parse(bstrx[3]);
          AgentHours       = int.Parse(bstrx[4]);
          Custom0Hours         = int.Parse(bstrx[5]);
          Custom1Hours         = int.Parse(bstrx[6]);
          EndpointWatchDays = int.Parse(bstrx[7]);
          APIWatchDays        = int.Parse(bstrx[8]);
          // A stored string with only nine items is accepted; NodePriceJunctionID is then left
          // empty.
          if (bstrx.Items.Length < 10)
          {
            NodePriceJunctionID               = string.Empty;
          }
          else
          {
            NodePriceJunctionID               = bstrx[9];
          }
        }
      }
    }
    /// <summary>
    /// These five are set only by the price-junction constructor or by the Information setter, and
    /// are persisted only inside S33101.
    /// </summary>
    public string NodeCD { get; private set; }
    public string NodePriceJunctionID { get; private set; }
    public int StatisticsLimitDays { get; private set; }
    public int EndpointWatchMaxNumber { get; private set; }
    public bool AllowAPIWatch { get; private set; }
    /// <summary>
    /// エージェント計上時間を返却します。
    /// </summary>
    public int AgentHours { get; set; }

    /// <summary>
    /// カスタム０計上時間を返却します。
    /// </summary>
    public int Custom0Hours { get; set; }

    /// <summary>
    /// カスタム１計上時間を返却します。
    /// </summary>
    public int Custom1Hours { get; set; }

    /// <summary>
    /// エンドポイント監視対象計上日数を返却します。
    /// </summary>
    public int EndpointWatchDays { get; set; }

    /// <summary>
    /// API監視対象計上日数を返却します。
    /// </summary>
    public int APIWatchDays { get; set; }

    /// <summary>
    /// エージェント及びカスタム０～１、エンドポイント、APIのどの値も０の際にtrue。
    /// </summary>
    public bool NoCharge
    {
      get
      {
        // Returns false at the first non-zero counter, so negative values also count as a charge;
        // true only when all five are exactly 0.
        if (AgentHours != 0)
        {
          // エージェント、カスタム０～１、エンドポイント、APIのどれかが0でなければfalse
          return false;
        }
        if (Custom0Hours != 0)
        {
          // エージェント、カスタム０～１、エンドポイント、APIのどれかが0でなければfalse
          return false;
        }
        if (Custom1Hours != 0)
        {
          // エージェント、カスタム０～１、エンドポイント、APIのどれかが0でなければfalse
          return false;
        }
        if (EndpointWatchDays != 0)
        {
          // エージェント、カスタム０～１、エンドポイント、APIのどれかが0でなければfalse
          return false;
        }
        if (APIWatchDays != 0)
        {
          // エージェント、カスタム０～１、エンドポイント、APIのどれかが0でなければfalse
          return false;
        }

        return true;
      }
    }
    //＝データベース項目
    /// <summary>
    /// データベースに挿入した日時を返却します。
    /// </summary>
    public UTCDateTime CreateTime { get; private set; }
    /// <summary>
    /// データベースを更新した日時を返却します。
    /// </summary>
    public UTCDateTime UpdateTime { get; private set; }
    /// <summary>
    /// データを更新するたびに更新用カウンターが＋１されるイメージです。
    /// </summary>
    public int UpdateCount { get; private set; }

    /// <summary>
    /// データベースに挿入します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    public void Insert(UCSDBConnectOwner inUCSDBConnectOwner)
    {
      // Uses the inherited CommandTimeout as the default timeout.
      Insert(inUCSDBConnectOwner, CommandTimeout);
    }
    
    /// <summary>
    /// データベースに挿入します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    public void Insert(UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
    {
      using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBConnectOwner, inCommandTimeout))
      {
        // Any count other than 1 raises SQLNonQueryException; the using block still disposes the
        // command.
        int upCount = cmd.ExecuteNonQuery();
        if (upCount == 1) return;

        //- 意図しない更新数
        throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
      }
    }
    
    /// <summary>
    /// データベースに挿入します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner)
    {
      Insert(inUCSDBTransactionOwner, CommandTimeout);
    }
    
    /// <summary>
    /// データベースに挿入します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    public void Insert(UCSDBTransactionOwner inUCSDBTransactionOwner, int inCommandTimeout)
    {
      using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(InsertSQL(), inUCSDBTransactionOwner, inCommandTimeout))
      {
        int upCount = cmd.ExecuteNonQuery();
        if (upCount == 1) return;

        //- 意図しない更新数
        throw new SQLNonQueryException("Insert Error : UpCount=" + upCount.ToString());
      }
    }

    /// <summary>
    /// データベースのレコードを更新します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
    {
      Update(inUCSDBConnectOwner, inUpCount, CommandTimeout);
    }
    
    /// <summary>
    /// データベースのレコードを更新します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    public void Update(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
    {
      //- オリジナルのUpdateCounterを退避
      int tmpUpdateCounter = this.UpdateCount;
      // Saves the counter and timestamp before UpdateSQL changes them, so a failed update leaves
      // the object as it was.
      UTCDateTime tmpUTCDateTime = new UTCDateTime(this.UpdateTime.DateTime);
      
      try
      {
        //- レコードを更新します。
        using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
        {
          int upCount = cmd.ExecuteNonQuery();
          // 0 rows means the key is gone or S33903 no longer equals inUpCount because another
          // writer changed it. The exception thrown here also passes through the catch below,
          // which restores the same saved values again.
          if (upCount != 1)
          {
            //- UpdateCounterに退避しておいた値を戻す
            UpdateCount = tmpUpdateCounter;
            //- UpdateTimeに退避しておいた値を戻す
            UpdateTime = tmpUTCDateTime;
            
            //- 意図しない更新数
            throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
          }
        }
      }
      catch
      {
        //- UpdateCounterに退避しておいた値を戻す
        UpdateCount = tmpUpdateCounter;
        //- UpdateTimeに退避しておいた値を戻す
        UpdateTime = tmpUTCDateTime;
        
        // Rethrows the original exception after restoring, so callers see the real failure.
        throw;
      }
    }
    
    /// <summary>
    /// データベースのレコードを更新します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    public void Update(UCSDBConnectOwner inUCSDBConnectOwner)
    {
      // Uses the in-memory counter as the expected value. Example: a row loaded with S33903 = 3 is
      // updated WHERE S33903 = 3 and written with 4. If someone else already wrote 4, no row
      // matches, an exception is thrown, and UpdateCount returns to 3.
      Update(inUCSDBConnectOwner, UpdateCount);
    }
    
    /// <summary>
    /// データベースのレコードを更新します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
    {
      Update(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
    }
    
    /// <summary>
    /// データベースのレコードを更新します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
    {
      //- オリジナルのUpdateCounterを退避
      int tmpUpdateCounter = this.UpdateCount;
      UTCDateTime tmpUTCDateTime = new UTCDateTime(this.UpdateTime.DateTime);
      
      try
      {
        //- レコードを更新します。
        using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(UpdateSQL(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
        {
          int upCount = cmd.ExecuteNonQuery();
          if (upCount != 1)
          {
            //- UpdateCounterに退避しておいた値を戻す
            UpdateCount = tmpUpdateCounter;
            //- UpdateTimeに退避しておいた値を戻す
            UpdateTime = tmpUTCDateTime;
            
            //- 意図しない更新数
            throw new SQLNonQueryException("Update Error : UpCount=" + upCount.ToString());
          }
        }
      }
      catch
      {
        //- UpdateCounterに退避しておいた値を戻す
        UpdateCount = tmpUpdateCounter;
        //- UpdateTimeに退避しておいた値を戻す
        UpdateTime = tmpUTCDateTime;
        
        throw;
      }
    }
    
    /// <summary>
    /// データベースのレコードを更新します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    public void Update(UCSDBTransactionOwner inUCSDBTransactionOwner)
    {
      Update(inUCSDBTransactionOwner, UpdateCount, CommandTimeout);
    }

    /// <summary>
    /// データベースのレコードを削除します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount)
    {
      Delete(inUCSDBConnectOwner, inUpCount, CommandTimeout);
    }
    
    /// <summary>
    /// データベースのレコードを削除します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    public void Delete(UCSDBConnectOwner inUCSDBConnectOwner, int inUpCount, int inCommandTimeout)
    {
      // Matches both key and counter, as Update does; the object's own fields are not changed,
      // either on success or on failure.
      using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from S33T where S33000 = " + DBControl.SetDBString(NodePaymentID) + " and S33903 = " + DBControl.SetDBInt(inUpCount), inUCSDBConnectOwner, inCommandTimeout))
      {
        int upCount = cmd.ExecuteNonQuery();
        if (upCount == 1) return;

        //- 意図しない更新数
        throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
      }
    }
    
    /// <summary>
    /// データベースのレコードを削除します。
    /// </summary>
    /// <param name="inUCSDBConnectOwner">接続情報を指定します。</param>
    public void Delete(UCSDBConnectOwner inUCSDBConnectOwner)
    {
      // Passes the in-memory UpdateCount, so the delete succeeds only if the stored S33903 still
      // matches it.
      Delete(inUCSDBConnectOwner, UpdateCount);
    }
    
    /// <summary>
    /// データベースのレコードを削除します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount)
    {
      Delete(inUCSDBTransactionOwner, inUpCount, CommandTimeout);
    }
    
    /// <summary>
    /// データベースのレコードを削除します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    /// <param name="inUpCount">プライマリーキーの更新用カウンターを指定してください。</param>
    /// <param name="inCommandTimeout">SqlCommandのタイムアウト時間（秒）を指定してください。</param>
    public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner, int inUpCount, int inCommandTimeout)
    {
      using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand("Delete from S33T where S33000 = " + DBControl.SetDBString(NodePaymentID) + " and S33903 = " + DBControl.SetDBInt(inUpCount), inUCSDBTransactionOwner, inCommandTimeout))
      {
        int upCount = cmd.ExecuteNonQuery();
        if (upCount == 1) return;

        //- 意図しない更新数
        throw new SQLNonQueryException("Delete Error : UpCount=" + upCount.ToString());
      }
    }
    
    /// <summary>
    /// データベースのレコードを削除します。
    /// </summary>
    /// <param name="inUCSDBTransactionOwner">接続情報を指定します。</param>
    public void Delete(UCSDBTransactionOwner inUCSDBTransactionOwner)
    {
      Delete(inUCSDBTransactionOwner, UpdateCount);
    }
    #endregion

    #region 13.Overrideメンバ関数

    #endregion

    #region 14.event処理

    #endregion

    #region 15.その他インターフェイスの実装

    #endregion
    
    #region 16.入れ子クラス
    
    /// <summary>
    /// Uses the inherited CommandTimeout and forwards inRowNumber and inOffset unchanged to
    /// PageControl.
    /// </summary>
    public static TBLNodePayment[] GetTBLNodePaymentPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner)
    {
      return GetTBLNodePaymentPage(inSelect, inRowNumber, inOffset, inUCSDBConnectOwner, CommandTimeout);
    }
    
    public static TBLNodePayment[] GetTBLNodePaymentPage(string inSelect, int inRowNumber, int inOffset, UCSDBConnectOwner inUCSDBConnectOwner, int inCommandTimeout)
    {
      var rtn_TBLs = new List<TBLNodePayment>();
      
      // The statement comes from PageControl.GetPageControlSelectString; the loop below expects
      // one row per result set. It ends when Read returns false, which also happens once
      // NextResult has run out of result sets.
      using (SqlCommand cmd = TBLBaseOwner.GetSQLCommand(PageControl.GetPageControlSelectString(inSelect, inRowNumber, inOffset), inUCSDBConnectOwner, inCommandTimeout))
      {
        using (SqlDataReader rd = cmd.ExecuteReader())
        {
          while (rd.Read())
          {
            rtn_TBLs.Add(new TBLNodePayment(rd));
            // Each FETCH of the page script returns its own one-row result set, so after
            // reading a row the reader moves to the next result.
            rd.NextResult();
          }
        }
      }
      return rtn_TBLs.ToArray();
    }

    #endregion
  }
}
