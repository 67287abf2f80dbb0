/*
 * Represents one row of U13T and packs its node billing details into the Information text as an
 * eight-slot BSTRX in Base64Extension form. GetValue writes the properties into that text,
 * SetValue reads them back in the same slot order, and ClearValue resets them to empty strings and
 * zeros. The static finders pass Creator to GetTBL so each reader row becomes a
 * TBLMonthlyBillingNode. They then return the results as an array, or narrow them to a single row.
 * PerPrice4Display, IsHoursData and IsDaysData derive display values from BillingNodeType.
 */
using System;
using System.Collections.Generic;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// 月額課金ノードテーブル を操作するクラス です。
    /// </summary>
    public class TBLMonthlyBillingNode : TBLMonthlyBillingNode_Base
    {
        #region コンストラクタ
        /// <summary>
        /// 月額課金ノードテーブル を操作するクラス のコンストラクタです
        /// </summary>
        public TBLMonthlyBillingNode() { }

        /// <summary>
        /// 月額課金ノードテーブル を操作するクラス のコンストラクタです
        /// </summary>
        public TBLMonthlyBillingNode(DBReaderBase inReader) : base(inReader) { }
        #endregion

        /// <summary>
        /// These eight properties live only in memory; they reach the database only through
        /// Information, in slots 0 to 7 in this order.
        /// </summary>
        public string BillingName { get; set; }
        public string Remarks { get; set; }
        public string NodeID { get; set; }
        public string NodeCD { get; set; }
        public int StatisticsLimitDays { get; set; }
        public int EndpointWatchMaxNumber { get; set; }
        public int PerPrice { get; set; }

        /// <summary>
        /// Example: EndpointWatch with PerPrice 1000 and EndpointWatchMaxNumber 3 gives 333,
        /// because integer division drops the remainder; a maximum of 0 skips the division and
        /// returns PerPrice, as does any other node type.
        /// </summary>
        public int PerPrice4Display
        {
            get
            {
                if(BillingNodeType == BillingNodeTypeCode.EndpointWatch && EndpointWatchMaxNumber != 0)
                {
                    return PerPrice / EndpointWatchMaxNumber;
                }

                return PerPrice;
            }
        }

        public int Quantity { get; set; }

        /// <summary>
        /// True for Agent, Custom0 and Custom1, none of which IsDaysData accepts, so at most one of
        /// the two flags is true; every other type gives false for both.
        /// </summary>
        public bool IsHoursData
        {
            get
            {
                if(BillingNodeType == BillingNodeTypeCode.Agent)
                {
                    return true;
                }

                if (BillingNodeType == BillingNodeTypeCode.Custom0)
                {
                    return true;
                }

                if (BillingNodeType == BillingNodeTypeCode.Custom1)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsDaysData
        {
            get
            {
                if (BillingNodeType == BillingNodeTypeCode.EndpointWatch)
                {
                    return true;
                }

                if (BillingNodeType == BillingNodeTypeCode.APIWatch)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// These values match the empty-Information branch of SetValue, so a cleared object and one
        /// loaded with no Information look the same.
        /// </summary>
        protected override void ClearValue()
        {
            BillingName = string.Empty;
            Remarks = string.Empty;
            NodeID = string.Empty;
            NodeCD = string.Empty;
            StatisticsLimitDays = 0;
            EndpointWatchMaxNumber = 0;
            PerPrice = 0;
            Quantity = 0;
        }

        /// <summary>
        /// テーブルの拡張情報に対して値を設定します。
        /// </summary>
        protected override void SetValue()
        {
            // Null or empty Information yields defaults instead of being parsed, so a row saved
            // without extra data still loads.
            if (string.IsNullOrEmpty(Information))
            {
                BillingName = string.Empty;
                Remarks = string.Empty;
                NodeID = string.Empty;
                NodeCD = string.Empty;
                StatisticsLimitDays = 0;
                EndpointWatchMaxNumber = 0;
                PerPrice = 0;
                Quantity = 0;
                return;
            }

            // Slot order must match GetValue; int.Parse throws FormatException if slots 4 to 7 do
            // not hold integer text, and the exception propagates out of SetValue.
            BSTRX Data = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
            BillingName = Data[0];
            Remarks = Data[1];
            NodeID = Data[2];
            NodeCD = Data[3];
            StatisticsLimitDays = int.Parse(Data[4]);
            EndpointWatchMaxNumber = int.Parse(Data[5]);
            PerPrice = int.Parse(Data[6]);
            Quantity = int.Parse(Data[7]);
        }

        /// <summary>
        /// テーブルの拡張情報に対して値を取得します。
        /// </summary>
        protected override void GetValue()
        {
            // All eight slots are always written, so the text stays readable by SetValue even when
            // every value is empty or zero.
            BSTRX Data = new BSTRX(8);

            Data[0] = BillingName;
            Data[1] = Remarks;
            Data[2] = NodeID;
            Data[3] = NodeCD;
            Data[4] = StatisticsLimitDays.ToString();
            Data[5] = EndpointWatchMaxNumber.ToString();
            Data[6] = PerPrice.ToString();
            Data[7] = Quantity.ToString();

            // Information is overwritten as a whole, so anything stored in it earlier is replaced.
            Information = Data.Base64Extension;
        }

        #region 静的なメソッド

        /// <summary>
        /// 検索条件をもとに 月額課金ノードテーブル の情報を取得します。
        /// </summary>
        /// <param name="inSelect">Where句 または、Order by句 以下の文字列です。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <returns>条件を満たした月額課金ノードテーブルのオブジェクトの配列を返します。</returns>
        public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodes(string inSelect, DBConnectionBase inConnection)
        {
            // inSelect is passed unchanged to GetTBL as the condition text, with Creator as the
            // row factory.
            return doGetTBLMonthlyBillingNodes(GetTBL(inSelect, inConnection, Creator));
        }

        /// <summary>
        ///  検索条件をもとに 月額課金ノードテーブル の情報を取得します。
        /// </summary>
        /// <param name="inSelect">Where句 または、Order by句 以下の文字列です。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <param name="inCommandTimeout">タイムアウト時間を秒で設定します(警告! 0に設定すると無制限に待ちます)。</param>
        /// <returns>条件を満たした月額課金ノードテーブルのオブジェクトの配列を返します。</returns>
        public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodes(string inSelect, DBConnectionBase inConnection, Int32 inCommandTimeout)
        {
            return doGetTBLMonthlyBillingNodes(GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 主キー（Pkey）で、データベース に 月額課金ノードテーブル  のレコードが、一件存在しているか調べます。
        /// </summary>
        /// <param name="inPrimaryKey">検索条件である「DBTableBase.KeyName」プロパティに対する値です。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <returns>データベース に月額課金ノードテーブルのデータが存在した場合は、月額課金ノードテーブルのオブジェクトが返り値となります。逆に存在しなかった場合は、NULL値が返されます。</returns>
        public static TBLMonthlyBillingNode GetTBLMonthlyBillingNode(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Builds a single-key query on column U13000 from c_UniqueSelect;
            // doGetTBLMonthlyBillingNode returns null unless exactly one row comes back.
            return doGetTBLMonthlyBillingNode(GetTBL(String.Format(c_UniqueSelect, "U13T",
                "U13000", SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// 主キー（Pkey）で、データベース に 月額課金ノードテーブル  のレコードが、一件存在しているか調べます。
        /// </summary>
        /// <param name="inPrimaryKey">検索条件である「DBTableBase.KeyName」プロパティに対する値です。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <param name="inCommandTimeout">タイムアウト時間を秒で設定します(警告! 0に設定すると無制限に待ちます)。</param>
        /// <returns>データベース に月額課金ノードテーブルのデータが存在した場合は、月額課金ノードテーブルのオブジェクトが返り値となります。逆に存在しなかった場合は、NULL値が返されます。</returns>
        public static TBLMonthlyBillingNode GetTBLMonthlyBillingNode(string inPrimaryKey, DBConnectionBase inConnection, Int32 inCommandTimeout)
        {
            return doGetTBLMonthlyBillingNode(GetTBL(String.Format(c_UniqueSelect, "U13T",
                "U13000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// ロックを取りつつ、主キー（Pkey）で、データベース に 月額課金ノードテーブル  のレコードが、一件存在しているか調べます。
        /// </summary>
        /// <param name="inPrimaryKey">検索条件である「DBTableBase.KeyName」プロパティに対する値です。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <returns> データベース に月額課金ノードテーブルのデータが存在した場合は、月額課金ノードテーブルのオブジェクトが返り値となります。逆に存在しなかった場合は、NULL値が返されます。</returns>
        public static TBLMonthlyBillingNode GetTBLMonthlyBillingNodeWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking query is refused outside a transaction: DBUserException is thrown before
            // any SQL is built.
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }

            return doGetTBLMonthlyBillingNode(GetTBL(String.Format(c_UniqueSelectLock, "U13T",
                "U13000", SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// ロックを取りつつ、主キー（Pkey）で、データベース に 月額課金ノードテーブル  のレコードが、一件存在しているか調べます。
        /// </summary>
        /// <param name="inPrimaryKey">検索条件である「DBTableBase.KeyName」プロパティに対する値です。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <param name="inCommandTimeout">タイムアウト時間を秒で設定します(警告! 0に設定すると無制限に待ちます)。</param>
        /// <returns> データベース に月額課金ノードテーブルのデータが存在した場合は、月額課金ノードテーブルのオブジェクトが返り値となります。逆に存在しなかった場合は、NULL値が返されます。</returns>
        public static TBLMonthlyBillingNode GetTBLMonthlyBillingNodeWithLock(string inPrimaryKey, DBConnectionBase inConnection, Int32 inCommandTimeout)
        {
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }

            return doGetTBLMonthlyBillingNode(GetTBL(String.Format(c_UniqueSelectLock, "U13T",
                "U13000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 検索条件をもとに 月額課金ノードテーブル の情報を取得します。
        /// </summary>
        /// <param name="inSelect">Where句 または、Order by句 以下の文字列です。</param>
        /// <param name="inRowNumber">取得件数です。</param>
        /// <param name="inOffset">取得開始位置となります。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <returns>条件を満たした月額課金ノードテーブルのオブジェクトの配列を返します。</returns>
        public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset are passed through to GetTBL as the row count and the start
            // position; the array keeps the order in which GetTBL returns the rows.
            TBLMonthlyBillingNode[] results = doGetTBLMonthlyBillingNodes(
                GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
            return results;
        }

        /// <summary>
        ///  検索条件をもとに 月額課金ノードテーブル の情報を取得します。
        /// </summary>
        /// <param name="inSelect">Where句 または、Order by句 以下の文字列です。</param>
        /// <param name="inRowNumber">取得件数です。</param>
        /// <param name="inOffset">取得開始位置となります。</param>
        /// <param name="inConnection">データベース に接続しているオブジェクトです。</param>
        /// <param name="inCommandTimeout">タイムアウト時間を秒で設定します(警告! 0に設定すると無制限に待ちます)。</param>
        /// <returns>条件を満たした月額課金ノードテーブルのオブジェクトの配列を返します。</returns>
        public static TBLMonthlyBillingNode[] GetTBLMonthlyBillingNodesPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, Int32 inCommandTimeout)
        {
            TBLMonthlyBillingNode[] results = doGetTBLMonthlyBillingNodes(
                GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
            return results;
        }

        /// <summary>
        /// 月額課金ノードテーブル を格納した配列の取得処理を実際に行います。
        /// </summary>
        private static TBLMonthlyBillingNode[] doGetTBLMonthlyBillingNodes(DBTableBase[] inTableBases)
        {
            List<TBLMonthlyBillingNode> arrayList = new List<TBLMonthlyBillingNode>();
            // The typed foreach casts each element, so an element of another type would throw
            // InvalidCastException; an empty input gives an empty array, not null.
            foreach (TBLMonthlyBillingNode tblMonthlyBillingNode in inTableBases)
            {
                arrayList.Add(tblMonthlyBillingNode);
            }

            return arrayList.ToArray();
        }

        /// <summary>
        /// 月額課金ノードテーブル のレコードの取得処理を実際に行います。
        /// </summary>
        private static TBLMonthlyBillingNode doGetTBLMonthlyBillingNode(DBTableBase[] inTableBases)
        {
            // Zero rows and more than one row both give null, so a caller cannot tell the two
            // cases apart.
            if (inTableBases.Length == 1)
            {
                return (TBLMonthlyBillingNode)inTableBases[0];
            }
            return null;
        }

        /// <summary>
        /// 月額課金ノードテーブル のオブジェクトを生成するメソッドです。
        /// </summary>
        private static TBLMonthlyBillingNode Creator(DBReaderBase inReader)
        {
            // Handed to GetTBL as the factory, so each row goes through the reader constructor of
            // the base class.
            return new TBLMonthlyBillingNode(inReader);
        }
        #endregion
    }
}
