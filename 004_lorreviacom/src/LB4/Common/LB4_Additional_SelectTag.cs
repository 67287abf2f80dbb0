/*
 * Holds one tag-selection entry of the form StepCD:Tag, with the tag stored in the Type2 base's
 * Value field. Parsing calls CheckValue, which uses a virtual CheckTag that derived types may
 * override. Entries are ordered by step code and then by tag, both ignoring case. SameValue checks
 * the tag alone, for duplicate detection in LB4_Additionals.
 */
using System;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// タグ指定情報
	/// </summary>
	public class LB4_Additional_SelectTag : LB4_Additional_Base_Type2
	{
		/// <summary>
		/// LB4_Additional_SelectTagクラスを初期化
		/// </summary>
		public LB4_Additional_SelectTag()
		{}

		/// <summary>
		/// エンコード様式の値を取得する
		/// </summary>
		public override String EncodeString
		{
			get
			{
				// The tag is written without EditValue quoting, so the encoded form relies on the
				// tag check to keep the tag parseable.
				return StepCD + ":" + Tag;
			}
		}

		/// <summary>
		/// タグ
		/// </summary>
		public String Tag
		{
			get
			{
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
			// On failure the raw text becomes the exception's ErrorValue; otherwise the normalized
			// tag is what gets stored.
			if (!CheckTag(inValue, out l_NewValue))
			{
                throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Tag, inValue, "Invalid Tag/" + inValue);
			}

			return l_NewValue;
		}

		/// <summary>
		/// Tagチェック
		/// </summary>
		/// <param name="inTag">Tag</param>
		/// <param name="outTag">解析済みTag</param>
		/// <returns>判定結果</returns>
		protected virtual Boolean CheckTag(String inTag, out String outTag)
		{
			// Only an OK result counts as valid; any other result code makes CheckValue throw.
			if (Code_LB4Tag.Check(inTag, out outTag) != Code_LB4Tag.CheckResultCode.OK)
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
            // Step codes are compared first. Within one step, tags that differ only in case
            // compare as equal and count as duplicates.
            Int32 l_Return = base.Compare(inY);
            if (l_Return != 0)
            {
                return l_Return;
            }

            LB4_Additional_SelectTag l_Y = (LB4_Additional_SelectTag)inY;

            return String.Compare(Tag, l_Y.Tag, true);
        }

        /// <summary>
        /// 自分自身とinYと値が同じかを判定
        /// </summary>
        /// <param name="inY">比較対象</param>
        /// <returns>判定結果</returns>
        public override Boolean SameValue(LB4_Additional_Base inY)
        {
            LB4_Additional_SelectTag l_Y = (LB4_Additional_SelectTag)inY;

            // The comparison is exact and ignores StepCD, so an #ALL tag that repeats a
            // step-specific tag is caught.
            if (Tag == l_Y.Tag)
            {
                return true;
            }

            return false;
        }
	}
}
