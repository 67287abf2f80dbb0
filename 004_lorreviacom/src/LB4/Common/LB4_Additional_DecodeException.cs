using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.LB4.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4_Additional_Decode 解析時に発生するException 
	/// </summary>
	public class LB4_Additional_DecodeException : UserException
	{
        /// <summary>
        /// 原因コード
        /// </summary>
        public enum ReasonCode
        {
            /// <summary>
            /// Codes are grouped by thousands: empty, format, then per-field value errors, then
            /// step errors.
            /// </summary>
            Empty = 1000,   // 値が設定されていない。

            FormatError = 2000, // フォーマットエラー

            Duplicate = 3000,   // 重複
            VariableKey = 3010, // EnvironmentVariable Key
            VariableValue = 3020,   // EnvironmentVariable Value
            NodeCD = 3030, // SelectNode NodeCD
            Tag = 3040,     // SelectTag Tag
            Arguments = 3050,   // Arguments
            Arguments_ChangeKey = 3051, // Arguments ChangeStringKey
            Arguments_ChangeValue = 3052,   // Arguments ChangeStringValue

            StepCD = 4000,  // LB4全般で使用されるステップCD
        }

        /// <summary>
        /// 原因コード取得
        /// </summary>
        public ReasonCode Reason
        {
            get;
            private set;
        }

		/// <summary>
		/// エラー値
		/// </summary>
		public String ErrorValue
		{
			get;
			private set;
		}

		/// <summary>
		/// LB4Additional_Exceptionクラスを初期化
		/// </summary>
        /// <param name="inReason">原因コード</param>
        /// <param name="inMessage">メッセージ</param>
		public LB4_Additional_DecodeException(ReasonCode inReason, String inMessage)
			: base(inMessage)
		{
            Reason = inReason;
			// Without an error value the property is empty rather than null.
			ErrorValue = String.Empty;
		}

		/// <summary>
		/// LB4Additional_Exceptionクラスを初期化
		/// </summary>
        /// <param name="inReason">原因コード</param>
        /// <param name="inErrorValue">エラー値</param>
        /// <param name="inMessage">メッセージ文字列</param>
        public LB4_Additional_DecodeException(ReasonCode inReason, String inErrorValue, String inMessage)
			: base(inMessage)
		{
            Reason = inReason;
			ErrorValue = inErrorValue;
		}
	}
}
