/*
 * Holds one node-selection entry of the form StepCD:NodeCD. NodeCD is stored in the Type2 base's
 * Value field. Parsing passes through CheckValue, which calls a virtual CheckNodeCD so that
 * derived types can apply a different node-code rule. Entries are ordered by step code and then by
 * node code, both ignoring case. SameValue checks the node code alone, for the duplicate rules in
 * LB4_Additionals.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// ノード指定情報
	/// </summary>
	public class LB4_Additional_SelectNode : LB4_Additional_Base_Type2
	{
		/// <summary>
		/// LB4_Additional_SelectNodeクラスを初期化
		/// </summary>
		public LB4_Additional_SelectNode()
		{}

		/// <summary>
		/// エンコード様式の値を取得する
		/// </summary>
		public override String EncodeString
		{
			get
			{
				// The node code is written without EditValue quoting, so the encoded form relies
				// on the node-code check to keep the code parseable.
				return StepCD + ":" + NodeCD;
			}
		}

		/// <summary>
		/// ノードCD
		/// </summary>
		public String NodeCD
		{
			get
			{
				// NodeCD is only another name for the base Value, so setting either changes both.
				return Value;
			}

			protected set
			{
				Value = value;
			}
		}

		/// <summary>
		/// 値チェック
		/// </summary>
		/// <param name="inValue">Value値</param>
		/// <returns>解析済み値</returns>
		protected override String CheckValue(String inValue)
		{
			String l_NewValue;
			// If the check fails, the raw text becomes the exception's ErrorValue; otherwise the
			// normalized code is stored.
			if (!CheckNodeCD(inValue, out l_NewValue))
			{
                throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.NodeCD, inValue, "Invalid Additional StepSelect NodeCD/" + inValue);
			}

			return l_NewValue;
		}

		/// <summary>
		/// NodeCDチェック
		/// </summary>
		/// <param name="inNodeCD">NodeCD</param>
		/// <param name="outNodeCD">解析済みNodeCD</param>
		/// <returns>判定結果</returns>
		protected virtual Boolean CheckNodeCD(String inNodeCD, out String outNodeCD)
		{
			// The result of Code_NodeCD.Check is reduced to true only for OK; any other result
			// code counts as invalid.
			if (Code_NodeCD.Check(inNodeCD, out outNodeCD) != Code_NodeCD.CheckResultCode.OK)
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Arrayクラスで使用する比較メソッド
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>比較結果</returns>
        public override Int32 Compare(LB4_Additional_Base inY)
        {
            // The step code decides the order first. A node code differing only in case under the
            // same step compares as equal and is rejected as a duplicate.
            Int32 l_Return = base.Compare(inY);
            if (l_Return != 0)
            {
                return l_Return;
            }

            LB4_Additional_SelectNode l_Y = (LB4_Additional_SelectNode)inY;

            return String.Compare(NodeCD, l_Y.NodeCD, true);
        }

        /// <summary>
        /// 自分自身とinYと値が同じかを判定
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>判定結果</returns>
        public override Boolean SameValue(LB4_Additional_Base inY)
        {
            LB4_Additional_SelectNode l_Y = (LB4_Additional_SelectNode)inY;

            // The comparison is exact and ignores StepCD, so the same node under #ALL and under
            // one step counts as a repeat.
            if (NodeCD == l_Y.NodeCD)
            {
                return true;
            }

            return false;
        }
	}
}
