/*
 * Parses a two-part StepCD:value string for derived entry types into StepCD and a single protected
 * Value, then validates both. The step code goes through CheckStepCD, which turns an empty value
 * into the all-steps keyword. The value goes through the subclass's CheckValue, whose normalized
 * result is what gets stored.
 */
using System;
using System.Linq;
using System.Text;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4追加オブジェクト抽象クラス(Type2)
	/// </summary>
	public abstract class LB4_Additional_Base_Type2 : LB4_Additional_Base
	{
		/// <summary>
		/// ;値
		/// </summary>
		protected String Value
		{
			get;
			set;
		}

		/// <summary>
		/// エンコード様式の値からプロパティをセットする。
		/// </summary>
		/// <param name="inString">エンコード様式文字</param>
		internal override void SetEncodeString(String inString)
		{
			// The input is trimmed and split on colons. A single item has no step code, so it is
			// treated as an all-steps value.
			CSV l_CSV = new CSV(inString.Trim(), ':');

			if (l_CSV.Items.Length == 0)
			{
				StepCD = String.Empty;
				Value = String.Empty;
			}
			else if (l_CSV.Items.Length == 1)
			{
				StepCD = String.Empty;
				Value = l_CSV[0];
			}
			else if (l_CSV.Items.Length == 2)
			{
				StepCD = l_CSV[0];
				Value = l_CSV[1];
			}
			else
			{
				// Only the first item is taken as the step code; the remaining items are joined
				// again with colons, so a value that contains colons survives. For example, S1:a:b
				// gives StepCD S1 and Value a:b.
				StepCD = l_CSV[0];

				StringBuilder l_StringBuilder = new StringBuilder();

				l_StringBuilder.Append(l_CSV[1]);

				for (Int32 i = 2; i < l_CSV.Items.Length; i++)
				{
					l_StringBuilder.Append(':');
					l_StringBuilder.Append(l_CSV[i]);
				}

				Value = l_StringBuilder.ToString();
			}

			// The step code is checked before the value, so an invalid step code is reported even
			// when the value is also invalid.
			StepCD = CheckStepCD(StepCD);
			Value = CheckValue(Value);
		}

		/// <summary>
		/// ;値チェック
		/// </summary>
		/// <param name="inValue">;値</param>
		/// <returns>解析済み値</returns>
		protected abstract String CheckValue(String inValue);

	}
}
