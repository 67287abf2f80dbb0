/*
 * Reads and writes monthly billing detail rows of table U12T, adding four extension values that
 * are stored together in the record's Information as a Base64Extension BSTRX. SetValue unpacks
 * them and accepts encodings with two, three or four items, deriving defaults for any missing
 * ones. GetValue always packs all four back into Information. The static getters build or take a
 * select and pass it, with the Creator delegate, to DBTableSQLBase.GetTBL, then cast the results
 * into an array or a single record. The locking getters require an open transaction.
 */
using System.Collections.Generic;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 月次請求明細テーブル(U12T)
    /// </summary>
    public class TBLMonthlyBillingDetail : TBLMonthlyBillingDetail_Base
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLMonthlyBillingDetail()
        {
        }

        /// <summary>
        /// コンストラクタ(リーダから生成)
        /// </summary>
        /// <param name="inReader"></param>
        public TBLMonthlyBillingDetail(DBReaderBase inReader) : base(inReader)
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 請求名
        /// </summary>
        public string BillingName { get; set; }

        /// <summary>
        /// 備考
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// ノードID
        /// </summary>
        public string NodeID { get; private set; }

        /// <summary>
        /// 明細リンク種別
        /// </summary>
        public DetailLinkTypeCode DetailLinkType { get; set; }

        #endregion

        #region 拡張値

        /// <summary>
        /// 拡張値の初期化
        /// </summary>
        protected override void ClearValue()
        {
            // Empty strings and None are the defaults for a cleared record.
            BillingName = string.Empty;
            Remarks = string.Empty;
            NodeID = string.Empty;
            DetailLinkType = DetailLinkTypeCode.None;
        }

        /// <summary>
        /// 情報から拡張値を設定
        /// </summary>
        protected override void SetValue()
        {
            // With no Information, the name and remarks fall back to m_BillingName and m_Remarks,
            // and the node and link type take their empty defaults.
            if (string.IsNullOrEmpty(Information))
            {
                BillingName = m_BillingName;
                Remarks = m_Remarks;
                NodeID = string.Empty;
                DetailLinkType = DetailLinkTypeCode.None;
                return;
            }

            BSTRX info = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
            BillingName = info[0];
            Remarks = info[1];

            // With only two items NodeID stays empty; index 2 is read only when a third item
            // exists.
            if (info.Items.Length < 3)
            {
                NodeID = string.Empty;
            }
            else
            {
                NodeID = info[2];
            }

            // Without a fourth item the link type is derived: Monitor_Node billing gives NodeLink
            // and anything else gives None. Example: a three-item record with BillingAppType
            // Monitor_Node reads back with NodeLink.
            if (info.Items.Length < 4)
            {
                if (BillingAppType == BillingAppTypeCode.Monitor_Node)
                {
                    DetailLinkType = DetailLinkTypeCode.NodeLink;
                    return;
                }
                DetailLinkType = DetailLinkTypeCode.None;
                return;
            }

            // int.Parse throws on a non-numeric item. A number outside the enum, such as 150, is
            // still cast without error and keeps that raw value.
            DetailLinkType = (DetailLinkTypeCode)int.Parse(info[3]);
        }

        /// <summary>
        /// 拡張値を情報に格納
        /// </summary>
        protected override void GetValue()
        {
            // Always writes four items, so a record saved through here reads back through the full
            // path of SetValue. The link type is stored as its integer, for example NodeLink as
            // "100".
            BSTRX info = new BSTRX(4);
            info[0] = BillingName;
            info[1] = Remarks;
            info[2] = NodeID;
            info[3] = ((int)DetailLinkType).ToString();
            Information = info.Base64Extension;
        }

        #endregion

        #region 取得

        /// <summary>
        /// 一覧取得
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetails(string inSelect, DBConnectionBase inConnection)
        {
            // Creator builds each result as a TBLMonthlyBillingDetail, which is why the casts in
            // doGetTBLMonthlyBillingDetails hold.
            return doGetTBLMonthlyBillingDetails(DBTableSQLBase.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 一覧取得(タイムアウト指定)
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inConnection"></param>
        /// <param name="inCommandTimeout"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetails(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingDetails(DBTableSQLBase.GetTBL(inSelect, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 主キーで取得
        /// </summary>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetail(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Builds the single-row select from c_UniqueSelect with table U12T, key column U12000,
            // and the key passed through SetDBString.
            return doGetTBLMonthlyBillingDetail(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U12T", "U12000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 主キーで取得(タイムアウト指定)
        /// </summary>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inConnection"></param>
        /// <param name="inCommandTimeout"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetail(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingDetail(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelect, "U12T", "U12000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 主キーでロックして取得
        /// </summary>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetailWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Lock reads are refused outside a transaction, throwing DBUserException before any
            // query runs.
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }
            return doGetTBLMonthlyBillingDetail(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U12T", "U12000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// 主キーでロックして取得(タイムアウト指定)
        /// </summary>
        /// <param name="inPrimaryKey"></param>
        /// <param name="inConnection"></param>
        /// <param name="inCommandTimeout"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail GetTBLMonthlyBillingDetailWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Same transaction check as the overload without a timeout.
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }
            return doGetTBLMonthlyBillingDetail(DBTableSQLBase.GetTBL(string.Format(c_UniqueSelectLock, "U12T", "U12000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// ページ単位で一覧取得
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inRowNumber"></param>
        /// <param name="inOffset"></param>
        /// <param name="inConnection"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetailsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset go to GetTBL together with the select, unchanged.
            return doGetTBLMonthlyBillingDetails(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator)));
        }

        /// <summary>
        /// ページ単位で一覧取得(タイムアウト指定)
        /// </summary>
        /// <param name="inSelect"></param>
        /// <param name="inRowNumber"></param>
        /// <param name="inOffset"></param>
        /// <param name="inConnection"></param>
        /// <param name="inCommandTimeout"></param>
        /// <returns></returns>
        public static TBLMonthlyBillingDetail[] GetTBLMonthlyBillingDetailsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingDetails(DBTableSQLBase.GetTBL(inSelect, inRowNumber, inOffset, inConnection, new DBTableBase.NewObjectDelegate(Creator), inCommandTimeout));
        }

        /// <summary>
        /// 取得結果を配列に変換
        /// </summary>
        /// <param name="inTableBases"></param>
        /// <returns></returns>
        private static TBLMonthlyBillingDetail[] doGetTBLMonthlyBillingDetails(DBTableBase[] inTableBases)
        {
            // Casts each result in order. An empty result gives an empty array, not null.
            List<TBLMonthlyBillingDetail> details = new List<TBLMonthlyBillingDetail>();
            foreach (DBTableBase tableBase in inTableBases)
            {
                details.Add((TBLMonthlyBillingDetail)tableBase);
            }
            return details.ToArray();
        }

        /// <summary>
        /// 取得結果から1件を取り出す
        /// </summary>
        /// <param name="inTableBases"></param>
        /// <returns></returns>
        private static TBLMonthlyBillingDetail doGetTBLMonthlyBillingDetail(DBTableBase[] inTableBases)
        {
            // Only an exact single result is returned; zero or several results both give null, so
            // callers must check for null.
            if (inTableBases.Length == 1)
            {
                return (TBLMonthlyBillingDetail)inTableBases[0];
            }
            return null;
        }

        /// <summary>
        /// リーダからインスタンスを生成
        /// </summary>
        /// <param name="inReader"></param>
        /// <returns></returns>
        private static TBLMonthlyBillingDetail Creator(DBReaderBase inReader)
        {
            // Uses this class's reader constructor, so each instance carries the ClearValue,
            // SetValue and GetValue overrides above.
            return new TBLMonthlyBillingDetail(inReader);
        }

        #endregion

        /// <summary>
        /// 明細リンク種別
        /// </summary>
        public enum DetailLinkTypeCode : int
        {
            /// <summary>
            /// リンクなし
            /// </summary>
            None = 0,
            /// <summary>
            /// ノードリンク
            /// </summary>
            NodeLink = 100,
            /// <summary>
            /// その他リンク
            /// </summary>
            OtherLink = 200,
        }
    }
}
