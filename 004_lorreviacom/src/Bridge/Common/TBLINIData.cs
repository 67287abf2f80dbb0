/*
 * Extends the D02T row class with validation and lookup helpers. InsertSQL and UpdateSQL run
 * Code_INIStoreData.Check on INIData before handing off to the base SQL builders, so a failed
 * check throws UserException instead of producing SQL. Each static Get method builds a SELECT
 * (caller-supplied, primary-key, locking or paged), passes it to GetTBL with the Creator delegate,
 * and casts the returned DBTableBase rows to TBLINIData. GenCD holds either a numeric generation
 * code or the STAGING marker, and GenCD_Long and IsStagingData read it in those two ways.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
    public class TBLINIData : TBLINIData_Base
    {
        #region Code
        /// <summary>
        /// Marker stored in GenCD to flag a staging row instead of a numeric generation code.
        /// TBLINIStore selects generations with D02101 &lt; this value and the staging row with
        /// D02101 = this value.
        /// </summary>
        internal const string c_Staging = "STAGING";
        #endregion

        #region Constructors

        public TBLINIData()
            : base()
        {
        }

        public TBLINIData(DBReaderBase inReader)
            : base(inReader)
        {

        }

        public TBLINIData(string inEncodedObject)
            : base(inEncodedObject)
        {
        }

        #endregion //Constructors


        #region override

        protected override string InsertSQL()
        {
            // Validation runs before base.InsertSQL, so invalid INIData throws before the base
            // takes its recovery snapshot or sets the create and update times.
            CheckData();

            return base.InsertSQL();
        }

        private void CheckData()
        {
            string tErrorMessage;
            // Any result other than the enum's default value counts as a failure. The exception
            // text joins the result name and the checker's message.
            Code_INIStoreData.CheckResultCode tResult = Code_INIStoreData.Check(INIData, out tErrorMessage);
            if (tResult != default(Code_INIStoreData.CheckResultCode))
            {
                throw new UserException("Invalid INIData:" + tResult.ToString() + " " + tErrorMessage);
            }
        }

        protected override string UpdateSQL()
        {
            // Same check as InsertSQL, so UpdateCount and UpdateTime are only advanced in the base
            // once the data has passed.
            CheckData();
            return base.UpdateSQL();
        }

        #endregion

        #region TBLINIData 追加メソッド

        /// <summary>
        /// Numeric view of GenCD, used to order generations. long.Parse throws FormatException on a
        /// staging row, whose GenCD is STAGING, and on an empty code. The setter is internal.
        /// </summary>
        internal long GenCD_Long
        {
            get
            {
                return long.Parse(GenCD);
            }
            set
            {
                GenCD = value.ToString();
            }
        }

        public bool IsStagingData
        {
            get
            {
                // True only on an exact, case-sensitive match with c_Staging.
                if (GenCD == c_Staging)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        #region 取得メソッド

        public static TBLINIData[] GetTBLINIDatas(string inSelect, DBConnectionBase inConnection)
        {
            // The caller's SELECT is run as given, and Creator is handed to GetTBL to build the
            // row objects.
            return doGetTBLINIDatas(GetTBL(inSelect, inConnection, Creator));
        }

        /// <summary>
        /// 指定変数よりリスト取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <returns></returns>
        public static TBLINIData[] GetTBLINIDatas(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLINIDatas(GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <returns></returns>
        public static TBLINIData GetTBLINIData(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // Builds the key lookup from c_UniqueSelect with table D02T and key column D02000,
            // quoting the key through SetDBString. doGetTBLINIData then returns null unless
            // exactly one row came back.
            return doGetTBLINIData(GetTBL(String.Format(c_UniqueSelect, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <returns></returns>
        public static TBLINIData GetTBLINIData(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLINIData(GetTBL(String.Format(c_UniqueSelect, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">接続情報</param>
        /// <returns></returns>
        public static TBLINIData GetTBLINIDataWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The locking variant requires an open transaction on the connection. This is checked
            // before any query is sent.
            if (!inConnection.InTransaction)
            {
                throw new UserException("Transaction Error");
            }

            return doGetTBLINIData(GetTBL(String.Format(c_UniqueSelectLock, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// 指定主キーよりデータ取得
        /// </summary>
        /// <param name="inPrimaryKey">主キー</param>
        /// <param name="inConnection">接続情報</param>
        /// <returns></returns>
        public static TBLINIData GetTBLINIDataWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {

            if (!inConnection.InTransaction)
            {
                throw new UserException("Transaction Error");
            }

            return doGetTBLINIData(GetTBL(String.Format(c_UniqueSelectLock, "D02T", "D02000", DBTableSQLBase.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// 指定変数よりリスト取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">取得する行数</param>
        /// <param name="inOffset">抽出開始位置</param>
        /// <returns></returns>
        public static TBLINIData[] GetTBLINIDatasPage(string inSelect, Int32 inRowNumber, Int32 inOffset, DBConnectionBase inConnection)
        {
            // inRowNumber and inOffset go to the paging overload of GetTBL along with the SELECT
            // text.
            return doGetTBLINIDatas(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }

        /// <summary>
        /// 指定変数よりリスト取得
        /// </summary>
        /// <param name="inSelect">Select文</param>
        /// <param name="inRowNumber">取得する行数</param>
        /// <param name="inOffset">抽出開始位置</param>
        /// <returns></returns>
        public static TBLINIData[] GetTBLINIDatasPage(string inSelect, Int32 inRowNumber, Int32 inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLINIDatas(GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }

        private static TBLINIData[] doGetTBLINIDatas(DBTableBase[] inTableBases)
        {
            // Rows are cast into a new array in the order returned. An empty result gives an empty
            // array, not null.
            List<TBLINIData> tReturns = new List<TBLINIData>();

            foreach (var titem in inTableBases)
            {
                tReturns.Add((TBLINIData)titem);
            }
            return tReturns.ToArray();
        }


        private static TBLINIData doGetTBLINIData(DBTableBase[] inTableBases)
        {
            // Zero rows and more than one row both give null, so a caller cannot tell a missing
            // key from a duplicate.
            if (inTableBases.Length == 1)
            {
                return (TBLINIData)inTableBases[0];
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
        private static TBLINIData Creator(DBReaderBase inReader)
        {
            // Factory delegate passed to GetTBL by every Get method here. It binds the reader's
            // current row through the reader constructor.
            return new TBLINIData(inReader);
        }

        #endregion

    }
}
