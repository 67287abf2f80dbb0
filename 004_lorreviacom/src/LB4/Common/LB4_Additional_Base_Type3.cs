/*
 * Parses a three-part StepCD:key:value string for derived entry types into StepCD, Key and Value,
 * then validates each one through CheckStepCD and the subclass's CheckKey and CheckValue. The
 * number of colon-separated items decides which parts are present; any items past the third are
 * joined back into the value. The setters are protected, so outside code sets these fields only by
 * parsing or through a derived constructor.
 */
using System;
using System.Linq;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4追加オブジェクト抽象クラス(Type3)
	/// </summary>
	public abstract class LB4_Additional_Base_Type3 : LB4_Additional_Base
	{
		/// <summary>
		/// Key情報
		/// </summary>
		public String Key
		{
			get;
			protected set;
		}

		/// <summary>
		/// Value情報
		/// </summary>
		public String Value
		{
			get;
			protected set;
		}

		/// <summary>
		/// エンコード様式の値からプロパティをセットする。
		/// </summary>
		/// <param name="inString">エンコード様式文字</param>
		internal override void SetEncodeString(String inString)
		{
			CSV l_CSV = new CSV(inString.Trim(), ':');

			if (l_CSV.Items.Length == 0)
			{
				StepCD = String.Empty;
				Key = String.Empty;
				Value = String.Empty;
			}
			else if (l_CSV.Items.Length == 1)
			{
				StepCD = String.Empty;
				Key = l_CSV[0];
				Value = String.Empty;
			}
			else if (l_CSV.Items.Length == 2)
			{
				// A two-item string is always read as key and value, never as step and key. S1:K
				// gives Key S1 and Value K under all steps. A leading colon, as in :K, gives Key K
				// with an empty value.
				if (String.IsNullOrEmpty(l_CSV[0]))
				{
					StepCD = String.Empty;
					Key = l_CSV[1];
					Value = String.Empty;

				}
				else
				{
					StepCD = String.Empty;
					Key = l_CSV[0];
					Value = l_CSV[1];
				}

			}
			else if (l_CSV.Items.Length == 3)
			{
				// With exactly three items, each one maps to its own field in order.
				StepCD = l_CSV[0];
				Key = l_CSV[1];
				Value = l_CSV[2];
			}
			else
			{
				// Items after the third are joined back with colons, so a value that contains
				// colons is kept. For example, S1:P:a:b gives StepCD S1, Key P and Value a:b.
				StepCD = l_CSV[0];
				Key = l_CSV[1];

				StringBuilder l_StringBuilder = new StringBuilder();

				l_StringBuilder.Append(l_CSV[2]);

				for (Int32 i = 3; i < l_CSV.Items.Length; i++)
				{
					l_StringBuilder.Append(':');
					l_StringBuilder.Append(l_CSV[i]);
				}

				Value = l_StringBuilder.ToString();
			}

			// All three checks run even on the all-empty result from zero items, so the subclass's
			// rules decide whether an empty key or value is accepted.
			StepCD = CheckStepCD(StepCD);
			Key = CheckKey(Key);
			Value = CheckValue(Value);
		}

		/// <summary>
		/// Key値チェック
		/// </summary>
		/// <param name="inKey">Key値</param>
		/// <returns>解析済み値</returns>
		protected abstract String CheckKey(String inKey);

		/// <summary>
		/// Value値チェック
		/// </summary>
		/// <param name="inValue">Value値</param>
		/// <returns>解析済み値</returns>
		protected abstract String CheckValue(String inValue);
	}
}
