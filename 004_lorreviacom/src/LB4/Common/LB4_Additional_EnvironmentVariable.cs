/*
 * Holds one environment-variable entry made of a step code, a key and a value. Parsing uses the
 * Type3 base, with CheckKey and CheckValue here replacing the raw text by the normalized values
 * from the code checkers. Compare orders entries by step code and then by key, both ignoring case,
 * so LB4_Additionals treats the same key under the same step as a duplicate. SameValue compares
 * key and value exactly and lets that class reject an all-step entry repeated by a step-specific
 * one. GetStepMembers returns step-specific and all-step entries as two separate arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// 環境変数情報
	/// </summary>
	public class LB4_Additional_EnvironmentVariable : LB4_Additional_Base_Type3
	{
		/// <summary>
		/// LB4_Additional_EnvironmentVariableクラスを初期化
		/// </summary>
		public LB4_Additional_EnvironmentVariable()
		{}

		/// <summary>
		/// LB4_Additional_EnvironmentVariableクラスを初期化
		/// </summary>
		/// <param name="inStepCD">ステップCD</param>
		/// <param name="inKey">Key</param>
		/// <param name="inValue">Value</param>
		public LB4_Additional_EnvironmentVariable(String inStepCD, String inKey, String inValue)
		{
			// Values given here are stored as they are, without CheckStepCD, CheckKey or
			// CheckValue, unlike entries parsed with SetEncodeString.
			StepCD = inStepCD;
			Key = inKey;
			Value = inValue;
		}

		/// <summary>
		/// エンコード様式の値を取得する
		/// </summary>
		public override String EncodeString
		{
			get
			{
				// Only the value goes through EditValue quoting; the key is written unquoted. For
				// example, #ALL, K and a:b encode as #ALL:K:"a:b".
				return StepCD + ":" + Key + ":" + EditValue(Value);
			}
		}

		/// <summary>
		/// Key値チェック
		/// </summary>
		/// <param name="inKey">Key値</param>
		/// <returns>解析済み値</returns>
		protected override String CheckKey(String inKey)
		{
			String l_NewKey;

			// On success the normalized key replaces the parsed text; on failure the raw key is
			// kept as the exception's ErrorValue.
			if (Code_LB4Variable_Key.Check(inKey, out l_NewKey) != Code_LB4Variable_Key.CheckResultCode.OK)
			{
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.VariableKey, inKey, "Invalid Additional EnvironmentVariable Key/" + inKey);
			}

			return l_NewKey;
		}

		/// <summary>
		/// Value値チェック
		/// </summary>
		/// <param name="inValue">Value値</param>
		/// <returns>解析済み値</returns>
		protected override String CheckValue(String inValue)
		{
			String l_NewValue;

			// On success the normalized value replaces the parsed text; on failure the raw value
			// is kept as the exception's ErrorValue.
			if (Code_LB4Variable_Value.Check(inValue, out l_NewValue) != Code_LB4Variable_Value.CheckResultCode.OK)
			{
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.VariableValue, inValue, "Invalid Additional EnvironmentVariable Value/" + inValue);
			}

			return l_NewValue;
		}

        /// <summary>
        /// Arrayクラスで使用する比較メソッド
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>比較結果</returns>
        public override Int32 Compare(LB4_Additional_Base inY)
        {
            // Step codes are compared first, ignoring case. Only when they are equal are keys
            // compared, also ignoring case, so Path and PATH under one step compare as equal.
            Int32 l_Return = base.Compare(inY);
            if (l_Return != 0)
            {
                return l_Return;
            }

            LB4_Additional_EnvironmentVariable l_Y = (LB4_Additional_EnvironmentVariable)inY;

            // The cast throws if inY is of another entry type, so only lists of a single type
            // should be sorted with this method.
            return String.Compare(Key, l_Y.Key, true);
        }

        /// <summary>
        /// 自分自身とinYと値が同じかを判定
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>判定結果</returns>
        public override Boolean SameValue(LB4_Additional_Base inY)
        {
            LB4_Additional_EnvironmentVariable l_Y = (LB4_Additional_EnvironmentVariable)inY;

            // Both strings are compared exactly and StepCD is ignored, so an all-step entry with
            // the same key and value as a step entry counts as the same value.
            if (Key == l_Y.Key && Value == l_Y.Value)
            {
                return true;
            }

            return false;
        }

		/// <summary>
		/// 必要なステップの項目のみ抽出する。
		/// </summary>
		/// <param name="inLB4_Additional_EnvironmentVariables">LB4_Additional_EnvironmentVariable配列</param>
		/// <param name="inStepCD">ステップCD</param>
		/// <param name="outLB4_Additional_EnvironmentVariables_StepCD">配列</param>
		/// <param name="outLB4_Additional_EnvironmentVariables_All">配列</param>
		public static void GetStepMembers(LB4_Additional_EnvironmentVariable[] inLB4_Additional_EnvironmentVariables, String inStepCD,
			out LB4_Additional_EnvironmentVariable[] outLB4_Additional_EnvironmentVariables_StepCD, out LB4_Additional_EnvironmentVariable[] outLB4_Additional_EnvironmentVariables_All)
		{
			List<LB4_Additional_EnvironmentVariable> l_List_StepCD = new List<LB4_Additional_EnvironmentVariable>();
			List<LB4_Additional_EnvironmentVariable> l_List_All = new List<LB4_Additional_EnvironmentVariable>();

			// All-step entries go to one list and entries whose step code exactly matches
			// (case-sensitive) go to the other; entries for other steps are dropped. Input order
			// is kept in each list.
			foreach (LB4_Additional_EnvironmentVariable l_LB4_Additional_EnvironmentVariable in inLB4_Additional_EnvironmentVariables)
			{
				if (l_LB4_Additional_EnvironmentVariable.IsAllStep)
				{
					l_List_All.Add(l_LB4_Additional_EnvironmentVariable);
				}
				else if (l_LB4_Additional_EnvironmentVariable.StepCD == inStepCD)
				{
					l_List_StepCD.Add(l_LB4_Additional_EnvironmentVariable);
				}
			}

			outLB4_Additional_EnvironmentVariables_StepCD = l_List_StepCD.ToArray();
			outLB4_Additional_EnvironmentVariables_All = l_List_All.ToArray();
		}
	}
}
