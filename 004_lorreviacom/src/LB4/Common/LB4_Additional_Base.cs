using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4追加オブジェクト抽象クラス
	/// </summary>
	public abstract class LB4_Additional_Base
	{
		/// <summary>
		/// ステップCDの全ステップ指定のキーワード
		/// </summary>
		private const String c_StepCD_All = "#ALL";

		/// <summary>
		/// StepCD文字列取得
		/// </summary>
		public String StepCD
		{
			get;
			set;
		}

		/// <summary>
		/// ステップCDが全ステップ指定であるかを判定する。
		/// </summary>
		public Boolean IsAllStep
		{
			get
			{
				if (StepCD == c_StepCD_All)
				{
					return true;
				}

				return false;
			}
		}

        /// <summary>
        /// StepCD "#ALL" 取得
        /// </summary>
        public static String StepCD_All
        {
            get
            {
                return c_StepCD_All;
            }
        }

		/// <summary>
		/// ステップCD値チェック
		/// </summary>
		/// <param name="inStepCD">ステップCD</param>
		/// <returns>解析済み値</returns>
		protected String CheckStepCD(String inStepCD)
		{
			// An empty or missing step means all steps.
			if (String.IsNullOrEmpty(inStepCD))
			{
				return c_StepCD_All;
			}

			// Any casing of #ALL is stored as the canonical upper form, so IsAllStep, a
			// case-sensitive compare, still matches.
			if (String.Compare(inStepCD, c_StepCD_All, true) == 0)	// CAPS無視の一致
			{
				return c_StepCD_All;
			}

			String l_NewValue;
			if (Code_LB4StepCD.Check(inStepCD, out l_NewValue) != Code_LB4StepCD.CheckResultCode.OK)
			{
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.StepCD, inStepCD, "Invalid Additional StepCD/" + inStepCD);
			}

			return l_NewValue;
		}

		/// <summary>
		/// エンコード様式の値を取得する
		/// </summary>
		public abstract String EncodeString
		{
			get;
		}

		/// <summary>
		/// エンコード様式の値からプロパティをセットする。
		/// </summary>
		/// <param name="inString">エンコード様式文字</param>
		internal abstract void SetEncodeString(String inString);

		/// <summary>
		/// 値の引用符による編集を行う。
		/// </summary>
		/// <param name="inString">値</param>
		/// <returns>編集済み文字列</returns>
		protected String EditValue(String inString)
		{
			if (!doCheckQuot(inString))
			{
				return inString;
			}

			// Embedded quotes are doubled inside the quoting, e.g. a"b becomes "a""b".
			return "\"" + inString.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// 値に引用符が必要かを判定する。
		/// </summary>
		/// <param name="inString">値</param>
		/// <returns>判定結果</returns>
		private Boolean doCheckQuot(String inString)
		{
			if (inString.Length == 0)
			{
				return false;
			}
			
			// Quoting keeps leading and trailing spaces that a trimmed parse would lose, and keeps
			// colons from being taken as separators.
			if (inString.StartsWith(" "))
			{
				return true;
			}

			if (inString.EndsWith(" "))
			{
				return true;
			}

			if (inString.IndexOf(":") >= 0)
			{
				return true;
			}

			return false;
		}

        /// <summary>
        /// 自分自身とinYが同じかを判定
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>判定結果</returns>
        public abstract Boolean SameValue(LB4_Additional_Base inY);

        /// <summary>
        /// Arrayクラスで使用する比較メソッド
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>比較結果</returns>
        public virtual Int32 Compare(LB4_Additional_Base inY)
        {
            // StepCD order ignores case; subclasses add their own key as the tie-break.
            return String.Compare(StepCD, inY.StepCD, true);
        }
	}
}
