using lorrevia.com.Bridge.Common;

namespace  lorrevia.com.LB4.Json
{
	/// <summary>
	/// JSONチェック例外
	/// </summary>
	public class JsonCheckException : UserException
	{
		/// <summary>
		/// 理由コード
		/// </summary>
		public enum ReasonCode
		{
			/// <summary>
			/// 一般
			/// </summary>
			General = 1000,
			/// <summary>
			/// キー重複
			/// </summary>
			Duplicate = 2000,
			/// <summary>
			/// 項目数超過
			/// </summary>
			ItemOverflow = 3000,
			/// <summary>
			/// 変数キー誤り
			/// </summary>
			VariableKey = 3010,
			/// <summary>
			/// 変数値誤り
			/// </summary>
			VariableValue = 3020
		}
		/// <summary>
		/// 理由コード
		/// </summary>
		public ReasonCode Reason
		{
			get;
			private set;
		}

		/// <summary>
		/// 誤り値
		/// </summary>
		public string ErrorValue
		{
			get;
			private set;
		}

		/// <summary>
		/// JsonCheckException
		/// </summary>
		/// <param name="inMessage">メッセージ</param>
		public JsonCheckException(string inMessage)
			: base(inMessage)
		{
			// Without a given reason, the exception reports General, and ErrorValue is set to an
			// empty string rather than null.
			this.Reason = ReasonCode.General;
			this.ErrorValue = string.Empty;
		}
		/// <summary>
		/// JsonCheckException
		/// </summary>
		/// <param name="inReason">理由</param>
		/// <param name="inMessage">メッセージ</param>
		public JsonCheckException(ReasonCode inReason, string inMessage)
			: base(inMessage)
		{
			this.Reason = inReason;
			// ErrorValue is never null, so callers can use it without a null check.
			this.ErrorValue = string.Empty;
		}
		/// <summary>
		/// JsonCheckException
		/// </summary>
		/// <param name="inReason">理由</param>
		/// <param name="inErrorValue">誤り値</param>
		/// <param name="inMessage">メッセージ</param>
		public JsonCheckException(ReasonCode inReason, string inErrorValue, string inMessage)
			: base(inMessage)
		{
			this.Reason = inReason;
			// Holds the value that failed the check, such as a key, a value or the count limit.
			this.ErrorValue = inErrorValue;
		}
	}
}
