/*
 * Holds the settings of a Ping-type error condition: a condition type, an endpoint string and a
 * response time in milliseconds. Each constructor lets the base set up ErrorConditionValue and
 * then decodes it with SetErrorConditionValue. It registers GetErrorConditionValue so that the
 * properties can be re-encoded into that same three-item Base64Extension BSTRX.
 */
using System;
using System.Data.SqlClient;

using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.UCS.Central
{
    /// <summary>
    /// ErrorConditionTypeCode : Ping [Ping]のエラー判定、
    /// </summary>
    public class TBLErrorCondition_Ping : TBLErrorCondition
    {
        #region Enum
        /// <summary>
        /// Stored as integers 100, 200 and 300 inside the encoded value; changing a number alters
        /// how existing rows decode.
        /// </summary>
        public enum ConditionTypeCode
        {
            NoCondition = 100,
            Display = 200,
            Use = 300,
        }
        #endregion

        #region Public
        /// <summary>
        /// IN OUT チェック
        /// 検査不備無(NoCondition)、表示(Display)、使用(Use)
        /// </summary>
        public ConditionTypeCode ConditionType { get; set; }
        /// <summary>
        /// 1行1アドレスのエンドポイント文字列
        /// </summary>
        public String EndpointString { get; set; }
        /// <summary>
        /// アクセス測定用のタイムアウトミリ秒
        /// </summary>
        public Int32 ResponseMilliSeconds { get; set; }
        #endregion

        #region constracta
        /// <summary>
        /// 	エラー判定、
        /// </summary>
        public TBLErrorCondition_Ping()
            : base(ErrorConditionTypeCode.Ping)
        {
            // Order matters: the properties are read from the value the base constructor set, and
            // only then is the re-encoding callback handed over.
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// DB接続 	エラー判定、
        /// </summary>
        /// <param name="inSqlReader">DataBaseからのRead用オブジェクト</param>
        public TBLErrorCondition_Ping(SqlDataReader inSqlReader)
            : base(inSqlReader)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        /// <summary>
        /// EncodeString	エラー判定、
        /// </summary>
        /// <param name="inEncodeString">EncodeString</param>
        public TBLErrorCondition_Ping(String inEncodeString)
            : base(inEncodeString)
        {
            SetErrorConditionValue();
            SetCallBack(GetErrorConditionValue);
        }
        #endregion

        #region Accesorの設定
        /// <summary>
        /// EncodeStringからプロパティへ反映
        /// </summary>
        private void SetErrorConditionValue()
        {
            // An empty value gives defaults: NoCondition, empty endpoint text and 500
            // milliseconds.
            if (ErrorConditionValue.Length == 0)
            {
                // 空の場合
                ConditionType = ConditionTypeCode.NoCondition;
                EndpointString = String.Empty;
                ResponseMilliSeconds = 500;
            }
            else
            {
                // codec change
                BSTRX endpoint = new BSTRX(base.ErrorConditionValue, BSTRX.StringStyle.Base64Extension);
                // Positions 0 to 2 mirror GetErrorConditionValue. A non-numeric type or timeout
                // throws FormatException, but any integer type code is accepted by the cast.
                ConditionType = (ConditionTypeCode)Int32.Parse(endpoint[0]);
                EndpointString = endpoint[1];
                ResponseMilliSeconds = Int32.Parse(endpoint[2]);
            }
        }
        /// <summary>
        /// プロパティのEncodeStringを取得する
        /// </summary>
        private void GetErrorConditionValue()
        {
            // Serialises type, endpoints and timeout in the order the decoder expects, as integer
            // text where numbers are involved.
            BSTRX endpoint = new BSTRX(3);

            endpoint[0] = ((Int32)ConditionType).ToString();
            endpoint[1] = EndpointString;
            endpoint[2] = ResponseMilliSeconds.ToString();

            ErrorConditionValue = endpoint.Base64Extension;
        }
        #endregion

    }
}
