/*
 * Holds one step-scoped arguments entry of the form StepCD:arguments. Parsing goes through the
 * Type2 base, which calls CheckValue here to reject empty or invalid arguments. EncodeString
 * writes the entry back in the same form. Compare is not overridden, so two entries count as
 * duplicates whenever their step codes match regardless of their arguments, which allows at most
 * one entry per step.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// Arguments情報
	/// </summary>
	public class LB4_Additional_Arguments : LB4_Additional_Base_Type2
	{
		/// <summary>
		/// LB4_Additional_Argumentsクラスを初期化
		/// </summary>
		public LB4_Additional_Arguments()
		{ }

		/// <summary>
		/// エンコード様式の値を取得する
		/// </summary>
		public override String EncodeString
		{
			get
			{
				// EditValue quotes the arguments when they start or end with a space or contain a
				// colon. For example, step #ALL with a:b encodes as #ALL:"a:b", with any embedded
				// quotes doubled.
				return StepCD + ":" + EditValue(Arguments);
			}
		}

		/// <summary>
		/// Arguments
		/// </summary>
		public String Arguments
		{
			get
			{
				return Value;
			}
		}

		/// <summary>
		/// Arguments値チェック
		/// </summary>
		/// <param name="inValue">値</param>
		/// <returns>解析済み値</returns>
		protected override String CheckValue(String inValue)
		{
			// Empty arguments are rejected here, including an input string that held only a step
			// code.
			if (String.IsNullOrEmpty(inValue))
			{
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Empty, "Additional Arguments Empty/" + inValue);
			}

			String l_NewValue;
			// On success the normalized text from Code_LB4Arguments replaces the raw input as the
			// stored value.
			if (Code_LB4Arguments.Check(inValue, out l_NewValue) != Code_LB4Arguments.CheckResultCode.OK)
			{
				throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Arguments, Arguments, "Invalid Additional Arguments/" + inValue);
			}

			return l_NewValue;
		}

		/// <summary>
		/// 自分自身とinYと値が同じかを判定
		/// </summary>
		/// <param name="inY">比較対象</param>
		/// <returns>判定結果</returns>
		public override Boolean SameValue(LB4_Additional_Base inY)
		{
			// The cast throws if inY is not an LB4_Additional_Arguments. The comparison is exact
			// and case-sensitive and ignores StepCD; LB4_Additionals uses it to reject an all-step
			// entry that repeats the arguments of a step-specific one.
			if (Arguments == ((LB4_Additional_Arguments)inY).Arguments)
			{
				return true;
			}

			return false;
		}
	}
}
