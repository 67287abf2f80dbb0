/*
 * Keeps the settings of the DB free-space error condition (database name, minimum free bytes and
 * minimum free percent), packed as three items of a BSTRX in the base class's ErrorConditionValue
 * string. Each constructor lets the base load that string, unpacks it into the fields, and
 * registers GetErrorConditionValue through SetCallBack; that method writes the fields back into
 * ErrorConditionValue in the same item order.
 */
using System.Data.SqlClient;
using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Central;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// DBインスタンス稼働監視エラー(DBFile空き容量)
    /// </summary>
    public class TBLErrorCondition_DBSpace : TBLErrorCondition
    {
        /// <summary>
        /// データベース名プロパティ
        /// </summary>
        private string m_DBName;
        /// <summary>
        /// 空きバイト数最小値プロパティ
        /// </summary>
        private long m_FreeMinBytes;
        /// <summary>
        /// 空き割合(％)最小値プロパティ
        /// </summary>
        private int m_FreeMinPercent;
        /// <summary>
        /// データベース名プロパティ
        /// </summary>
        public string DBName
        {
            set { m_DBName = value; }
            get { return m_DBName; }
        }
        /// <summary>
        /// 空きバイト数最小値プロパティ
        /// </summary>
        public long FreeMinBytes
        {
            set { m_FreeMinBytes = value; }
            get { return m_FreeMinBytes; }
        }
        /// <summary>
        /// 空き割合(％)最小値プロパティ
        /// </summary>
        public int FreeMinPercent
        {
            set { m_FreeMinPercent = value; }
            get { return m_FreeMinPercent; }
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public TBLErrorCondition_DBSpace()
            : base(ErrorConditionTypeCode.DBSpace)
        {
            // Unpacking needs ErrorConditionValue, which the base constructor provides, so it
            // comes first in the body.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inSqlReader">SQL検索結果を読み込むクラス</param>
        public TBLErrorCondition_DBSpace(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inEncodeString">エンコード文字列</param>
        public TBLErrorCondition_DBSpace(string inEncodeString)
            : base(inEncodeString)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// エラー条件(Base64)値から個別データ領域にセットする
        /// </summary>
        private void SetErrorConditionValue()
        {
            // An empty value means no stored settings, and the defaults are an empty name, -1
            // bytes and 10 percent.
            if (ErrorConditionValue.Length == 0)
            {
                //新規登録時
                m_DBName = string.Empty;
                m_FreeMinBytes = -1;
                m_FreeMinPercent = 10;
            }
            else
            {
                //新規登録以外
                BSTRX bSTRX = new BSTRX(ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
                // Item positions 0, 1 and 2 must match GetErrorConditionValue; long.Parse and
                // int.Parse throw FormatException if the stored text is not numeric.
                m_DBName = bSTRX[0];
                m_FreeMinBytes = long.Parse(bSTRX[1]);
                m_FreeMinPercent = int.Parse(bSTRX[2]);
            }
        }
        /// <summary>
        /// 個別データ領域からエラー条件(Base64)値にセットする
        /// </summary>
        private void GetErrorConditionValue()
        {
            // Builds a three-item BSTRX and replaces ErrorConditionValue with its Base64Extension
            // form; for the defaults the items are the empty name, "-1" and "10".
            BSTRX bSTRX = new BSTRX(3);
            bSTRX[0] = m_DBName;
            bSTRX[1] = m_FreeMinBytes.ToString();
            bSTRX[2] = m_FreeMinPercent.ToString();
            ErrorConditionValue = bSTRX.Base64Extension;
        }
    }
}
