/*
 * Gives typed access to the department table, whose columns and SQL come from TBLDepartment_Base.
 * Each public getter passes its SQL and the connection to the inherited GetTBL along with Creator,
 * which builds a TBLDepartment from each reader row. The resulting DBTableBase array goes to
 * doGetTBLDepartments or doGetTBLDepartment. List getters return an array, single-row getters
 * return one object or null, and the WithLock forms require an open transaction. MailAddresses
 * presents MailAddressString as a list split on semicolons.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.BCL.DB
{
    /// <summary>
    /// TBLDepartment
    /// </summary>
    public class TBLDepartment : TBLDepartment_Base
    {
        #region コンストラクター

        /// <summary>
        /// コンストラクター
        /// </summary>
        public TBLDepartment()
            : base()
        {
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="inReader">DBReaderBaseクラスのオブジェクト</param>
        public TBLDepartment(DBReaderBase inReader)
            : base(inReader)
        {
        }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <remarks>
        /// <para>
        /// Base64コード・データ文字にしたデータ・オブジェクトから復元する。
        /// </para>
        /// </remarks>
        /// <param name="inEncodedObject">Base64コード・データ文字</param>
        public TBLDepartment(string inEncodedObject)
            : base(inEncodedObject)
        {
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// MailAddresses
        /// </summary>
        public string[] MailAddresses
        {
            get
            {
                // Empty pieces are dropped. Example: "a;;b;" gives ["a", "b"]. A null
                // MailAddressString throws NullReferenceException here.
                return MailAddressString.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            }

            set
            {
                // Each non-empty entry is followed by a semicolon, including the last one.
                // Example: ["a", "", "b"] gives "a;b;", which the getter reads back as ["a", "b"].
                // A null array or a null entry throws NullReferenceException.
                StringBuilder sb = new StringBuilder();
                foreach (string text in value)
                {
                    if (text.Length != 0)
                    {
                        sb.Append(text + ";");
                    }
                }

                MailAddressString = sb.ToString();
            }
        }

        #endregion

        #region データベース操作

        /// <summary>
        /// TBLDepartment 一覧
        /// </summary>
        /// <param name="inSelect">DBへ発行するSELECT文(WHERE含む)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <returns><para>TBLDepartmentクラスの配列</para> データベースから取れなかった場合は要素0の配列にする</returns>
        public static TBLDepartment[] GetTBLDepartments(string inSelect, DBConnectionBase inConnection)
        {
            // inSelect goes to GetTBL unchanged. The result is an array, which is empty when
            // GetTBL returns no rows.
            return doGetTBLDepartments(TBLDepartment.GetTBL(inSelect, inConnection, Creator));
        }

        /// <summary>
        /// TBLDepartment 一覧
        /// </summary>
        /// <param name="inSelect">DBへ発行するSELECT文(WHERE含む)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <param name="inCommandTimeout">コマンドのタイムアウト時間（秒数）</param>
        /// <returns><para>TBLDepartmentクラスの配列</para> データベースから取れなかった場合は要素0の配列にする</returns>
        public static TBLDepartment[] GetTBLDepartments(string inSelect, DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Works like the overload above, with a command timeout in seconds for this query.
            return doGetTBLDepartments(TBLDepartment.GetTBL(inSelect, inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// TBLDepartment 主キーでの一意取得
        /// </summary>
        /// <param name="inPrimaryKey">主キーとなる条件(DBへ発行するWHERE以降の文字列)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <returns>データベースから取れなかった場合は null を返す</returns>
        public static TBLDepartment GetTBLDepartment(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The key passes through SetDBString before it is formatted into c_UniqueSelect
            // together with "U03T" and "U03000". Zero rows and more than one row both give null.
            return doGetTBLDepartment(TBLDepartment.GetTBL(String.Format(c_UniqueSelect, "U03T", "U03000", TBLDepartment.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// TBLDepartment 主キーでの一意取得
        /// </summary>
        /// <param name="inPrimaryKey">主キーとなる条件(DBへ発行するWHERE以降の文字列)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <param name="inCommandTimeout">コマンドのタイムアウト時間（秒数）</param>
        /// <returns>データベースから取れなかった場合は null を返す</returns>
        public static TBLDepartment GetTBLDepartment(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLDepartment(TBLDepartment.GetTBL(String.Format(c_UniqueSelect, "U03T", "U03000", TBLDepartment.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// TBLDepartment 主キーでの一意取得（同時操作を禁止する為のロックを兼ねる）
        /// </summary>
        /// <param name="inPrimaryKey">主キーとなる条件(DBへ発行するWHERE以降の文字列)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <returns>データベースから取れなかった場合は null を返す</returns>
        public static TBLDepartment GetTBLDepartmentWithLock(string inPrimaryKey, DBConnectionBase inConnection)
        {
            // The lock form is allowed only inside a transaction on inConnection. Without one,
            // this throws DBUserException with "Transaction Error" before any query runs.
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");

            // The only difference from GetTBLDepartment is the format string, c_UniqueSelectLock.
            return doGetTBLDepartment(TBLDepartment.GetTBL(String.Format(c_UniqueSelectLock, "U03T", "U03000", TBLDepartment.SetDBString(inPrimaryKey)), inConnection, Creator));
        }

        /// <summary>
        /// TBLDepartment 主キーでの一意取得（同時操作を禁止する為のロックを兼ねる）
        /// </summary>
        /// <param name="inPrimaryKey">主キーとなる条件(DBへ発行するWHERE以降の文字列)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <param name="inCommandTimeout">コマンドのタイムアウト時間（秒数）</param>
        /// <returns>データベースから取れなかった場合は null を返す</returns>
        public static TBLDepartment GetTBLDepartmentWithLock(string inPrimaryKey, DBConnectionBase inConnection, int inCommandTimeout)
        {
            // Same transaction check as the overload above; the command timeout applies only after
            // the check passes.
            if (inConnection.InTransaction == false)
                throw new DBUserException("Transaction Error");

            return doGetTBLDepartment(TBLDepartment.GetTBL(String.Format(c_UniqueSelectLock, "U03T", "U03000", TBLDepartment.SetDBString(inPrimaryKey)), inConnection, Creator, inCommandTimeout));
        }

        /// <summary>
        /// TBLDepartment 取得簡易ページング方式
        /// </summary>
        /// <param name="inSelect">DBへ発行するSELECT文(WHERE含む)</param>
        /// <param name="inRowNumber">取得したい件数(ここで指定した件数分を取得する)</param>
        /// <param name="inOffset">始まりの行番号(0始まり)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <returns>TBLDepartmentクラスの配列</returns>
        public static TBLDepartment[] GetTBLDepartmentsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection)
        {
            // inOffset is zero-based. The inherited GetTBL overload that takes inRowNumber and
            // inOffset does the paging, and this method only converts its result.
            return doGetTBLDepartments(TBLDepartment.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator));
        }

        /// <summary>
        /// TBLDepartment 取得簡易ページング方式
        /// </summary>
        /// <param name="inSelect">DBへ発行するSELECT文(WHERE含む)</param>
        /// <param name="inRowNumber">取得したい件数(ここで指定した件数分を取得する)</param>
        /// <param name="inOffset">始まりの行番号(0始まり)</param>
        /// <param name="inConnection">データベース接続クラス</param>
        /// <param name="inCommandTimeout">コマンドのタイムアウト時間（秒数）</param>
        /// <returns>TBLDepartmentクラスの配列</returns>
        public static TBLDepartment[] GetTBLDepartmentsPage(string inSelect, int inRowNumber, int inOffset, DBConnectionBase inConnection, int inCommandTimeout)
        {
            return doGetTBLDepartments(TBLDepartment.GetTBL(inSelect, inRowNumber, inOffset, inConnection, Creator, inCommandTimeout));
        }

        #endregion

        #region private static メソッド

        /// <summary>
        /// 複数データ取得共通部
        /// </summary>
        /// <param name="inTableBases">DBTableBaseクラスのオブジェクト配列</param>
        private static TBLDepartment[] doGetTBLDepartments(DBTableBase[] inTableBases)
        {
            List<TBLDepartment> list = new List<TBLDepartment>();
            foreach (DBTableBase tableBase in inTableBases)
            {
                // The cast holds because Creator builds every row as a TBLDepartment.
                list.Add((TBLDepartment)tableBase);
            }
            return list.ToArray();
        }

        /// <summary>
        /// 単一データ取得共通部
        /// </summary>
        /// <param name="inTableBases">DBTableBaseクラスのオブジェクト配列</param>
        private static TBLDepartment doGetTBLDepartment(DBTableBase[] inTableBases)
        {
            // Exactly one row gives that object. Zero rows, or several rows from a key that is not
            // unique, give null.
            if (inTableBases.Length == 1)
                return (TBLDepartment)inTableBases[0];
            else
                return null;
        }

        /// <summary>
        /// DBReaderBaseクラスのオブジェクトを指定してTBLDepartmentクラスのオブジェクトを生成する
        /// </summary>
        /// <param name="inReader">DBReaderBaseクラスのオブジェクト</param>
        /// <returns>TBLDepartmentクラスのオブジェクト</returns>
        private static TBLDepartment Creator(DBReaderBase inReader)
        {
            // Passed to GetTBL as a method group, so the base class can build this type from each
            // row without knowing it.
            return new TBLDepartment(inReader);
        }

        #endregion
    }
}
