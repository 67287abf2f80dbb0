/*
 * Extends the U14T row object with six detail fields that are stored together in the single
 * Information column. SetValue unpacks that column after a load and GetValue packs it before each
 * INSERT, UPDATE or DELETE is built; both use a six-slot BSTRX in its Base64Extension form. Static
 * lookups pass a WHERE clause, optional paging and an optional timeout to the inherited GetTBL,
 * with Creator as the row factory. They then turn the returned rows into an array, or into a
 * single record when exactly one row comes back.
 */
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using System.Collections.Generic;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// TBLMonthlyBillingOther 技術層
    /// </summary>
    public class TBLMonthlyBillingOther : TBLMonthlyBillingOther_Base
    {
        /// <summary>
        /// デフォルト コンストラクタ
        /// </summary>
        /// <remarks>BCL State: Woven</remarks>
        public TBLMonthlyBillingOther()
        {
        }

        /// <summary>
        /// 引数：属性情報コレクションを指定する場合 コンストラクタ
        /// </summary>
        /// <param name="inReader">属性情報のコレクション</param>
        /// <remarks>BCL State: Woven</remarks>
        public TBLMonthlyBillingOther(DBReaderBase inReader) : base(inReader)
        {
        }

        /// <summary>
        /// プロパティ 明細具体名
        /// </summary>
        public string DetailName { get; set; }

        /// <summary>
        /// プロパティ 備考
        /// </summary>
        public string Remarks { get; set; }

        /// <summary>
        /// プロパティ 単価
        /// </summary>
        public int UnitPrice { get; set; }

        /// <summary>
        /// プロパティ 単位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// プロパティ 数量
        /// </summary>
        public int Quantity { get; set; }

        /// <summary>
        /// プロパティ メモ
        /// </summary>
        public string Memo { get; set; }

        /// <summary>
        /// 上位クラスに用意した各属性にデフォルト値をセットする
        /// </summary>
        protected override void ClearValue()
        {
            // Called through ClearRecord, so a new or reset record starts with empty text and zero
            // amounts.
            DetailName = string.Empty;
            Remarks = string.Empty;
            UnitPrice = 0;
            UnitName = string.Empty;
            Quantity = 0;
            Memo = string.Empty;
        }

        /// <summary>
        /// 上位クラスに用意した各属性にデータベースから取得したデータをセットする
        /// </summary>
        protected override void SetValue()
        {
            // A null or empty Information column resets the six fields to the same defaults as
            // ClearValue instead of trying to parse it.
            if (string.IsNullOrEmpty(Information))
            {
                DetailName = string.Empty;
                Remarks = string.Empty;
                UnitPrice = 0;
                UnitName = string.Empty;
                Quantity = 0;
                Memo = string.Empty;
                return;
            }

            // The slot order here must match GetValue: name, remarks, unit price, unit name,
            // quantity, memo.
            var buf = new BSTRX(Information, BSTRX.StringStyle.Base64Extension);
            DetailName = buf[0];
            Remarks = buf[1];
            // int.Parse throws a FormatException if slot 2 or slot 4 does not hold integer text.
            UnitPrice = int.Parse(buf[2]);
            UnitName = buf[3];
            Quantity = int.Parse(buf[4]);
            Memo = buf[5];
        }

        /// <summary>
        /// 上位クラスに用意した各属性からデータベースに登録するデータをセットする
        /// </summary>
        protected override void GetValue()
        {
            // The six fields are packed as strings, with the two ints converted by ToString so
            // SetValue can parse them back.
            var buf = new BSTRX(6);
            buf[0] = DetailName;
            buf[1] = Remarks;
            buf[2] = UnitPrice.ToString();
            buf[3] = UnitName;
            buf[4] = Quantity.ToString();
            buf[5] = Memo;

            // The packed form replaces Information. That is the value the base class's SQL
            // builders then write to the column.
            Information = buf.Base64Extension;
        }

        /// <summary>
        /// 指定抽出条件に一致するデータをコレクションとして返す
        /// </summary>
        /// <param name="inSelect">指定抽出条件</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthers(string inSelect, DBConnectionBase inConnection)
        {
            // Hands the caller's condition text to GetTBL together with Creator, so each row is
            // built as a TBLMonthlyBillingOther.
            return doGetTBLMonthlyBillingOthers(GetTBL(inSelect, inConnection, Creator));
        }

        /// <summary>
        /// 指定抽出条件に一致するデータをコレクションとして返す
        /// </summary>
        /// <param name="inSelect">指定抽出条件</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <param name="inCommandTimeout">実行時間</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthers(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingOthers(GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 唯一の主コード部条件に一致するデータを返す
        /// </summary>
        /// <param name="inPrimaryKey">唯一の主コード</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOther(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Builds the single-row query from c_UniqueSelect, filling in the table U14T, the key
            // column U14000 and the quoted key.
            return doGetTBLMonthlyBillingOther(GetTBL(string.Format(c_UniqueSelect, "U14T", "U14000", SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// 唯一の主コード部条件に一致するデータを返す
        /// </summary>
        /// <param name="inPrimaryKey">唯一の主コード</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <param name="inCommandTimeout">実行時間</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOther(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingOther(GetTBL(string.Format(c_UniqueSelect, "U14T", "U14000", SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 唯一の主コード部条件に一致するデータを返し、さらに行ロックを行う
        /// </summary>
        /// <param name="inPrimaryKey">唯一の主コード</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOtherWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking lookup refuses to run outside a transaction and throws a DBUserException
            // in that case.
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }

            // Same as the plain lookup, except the query is built from c_UniqueSelectLock.
            return doGetTBLMonthlyBillingOther(
                GetTBL(
                    string.Format(c_UniqueSelectLock, "U14T", "U14000", SetDBString(inPrimaryKey)),
                    inConnection, Creator
                )
            );
        }

        /// <summary>
        /// 唯一の主コード部条件に一致するデータを返し、さらに行ロックを行う
        /// </summary>
        /// <param name="inPrimaryKey">唯一の主コード</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <param name="inCommandTimeout">実行時間</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther GetTBLMonthlyBillingOtherWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            if (!inConnection.InTransaction)
            {
                throw new DBUserException("Transaction Error");
            }

            return doGetTBLMonthlyBillingOther(
                GetTBL(
                    string.Format(c_UniqueSelectLock, "U14T", "U14000", SetDBString(inPrimaryKey)),
                    inConnection, Creator, inCommandTimeout
                )
            );
        }

        /// <summary>
        /// 指定抽出条件、オフセット行、リミット行数に一致するデータをコレクションとして返す
        /// </summary>
        /// <param name="inSelect">指定抽出条件</param>
        /// <param name="inRowNumber">オフセット行</param>
        /// <param name="inOffset">リミット行数（-1:全て）</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // The row number and offset are passed to GetTBL unchanged.
            return doGetTBLMonthlyBillingOthers(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }

        /// <summary>
        /// 指定抽出条件、オフセット行、リミット行数に一致するデータをコレクションとして返す
        /// </summary>
        /// <param name="inSelect">指定抽出条件</param>
        /// <param name="inRowNumber">オフセット行</param>
        /// <param name="inOffset">リミット行数（-1:全て）</param>
        /// <param name="inConnection">利用するデータベース</param>
        /// <param name="inCommandTimeout">実行時間</param>
        /// <returns>抽出された結果</returns>
        /// <remarks>BCL State: Woven</remarks>
        public static TBLMonthlyBillingOther[] GetTBLMonthlyBillingOthersPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLMonthlyBillingOthers(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }

        private static TBLMonthlyBillingOther[] doGetTBLMonthlyBillingOthers(DBTableBase[] inTableBases)
        {
            List<TBLMonthlyBillingOther> buf = new List<TBLMonthlyBillingOther>();

            // The typed foreach casts each element and would throw an InvalidCastException for any
            // row that is not a TBLMonthlyBillingOther. An empty input gives an empty array.
            foreach (TBLMonthlyBillingOther target in inTableBases)
            {
                buf.Add(target);
            }
            return buf.ToArray();
        }

        private static TBLMonthlyBillingOther doGetTBLMonthlyBillingOther(DBTableBase[] inTableBases)
        {
            // Only exactly one row counts as found. Zero rows, or more than one, return null, and
            // the Refresh methods treat that null as not found.
            if (inTableBases.Length == 1)
            {
                return (TBLMonthlyBillingOther)inTableBases[0];
            }
            return null;
        }

        /// <summary>
        /// The row factory given to GetTBL. It goes through the reader constructor, so each object
        /// is reset and then filled from its row.
        /// </summary>
        private static TBLMonthlyBillingOther Creator(DBReaderBase inReader)
        {
            return new TBLMonthlyBillingOther(inReader);
        }
    }
}
