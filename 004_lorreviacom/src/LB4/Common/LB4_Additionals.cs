/*
 * Generic helpers for a list of entries of a single type. GetMembers splits a string into item
 * strings, parses each one into a new T and rejects duplicates. GetString turns an array back into
 * a string with the matching join function. The filter helpers pick the entries that apply to a
 * given step code. Duplicate detection relies on each type's Compare for ordering and on SameValue
 * for the rule that an all-step entry must not repeat a step-specific one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using lorrevia.com.Bridge.Common;
using lorrevia.com.UCS.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4_Additional一覧クラス
	/// </summary>
	public class LB4_Additionals<T> where T : LB4_Additional_Base, new()
	{
		/// <summary>
		/// 文字列からLB4_AdditionalObjectの配列取得
		/// </summary>
		/// <param name="inString">文字列</param>
		/// <returns>LB4_AdditionalObjectの配列</returns>
        public static T[] GetMembers(String inString)
		{
			// A null input throws on Trim; empty or whitespace-only input yields an empty array
			// without any parsing.
			String l_String = inString.Trim();

			if (String.IsNullOrEmpty(l_String))
			{
				return new T[0];
			}

			// Blank items left by the split are skipped, so stray separators do not produce empty
			// entries.
			String[] l_Strings = Func_Common.String2Items(l_String);

			List<String> l_List = new List<String>();

			foreach(String l_Buffer in l_Strings)
			{
				String l_Buffer_Trim = l_Buffer.Trim();

				if (l_Buffer_Trim.Length == 0)
				{
					continue;
				}

				l_List.Add(l_Buffer_Trim);
			}

            String[] l_EncodeStrings = l_List.ToArray();

            T[] l_Ts = new T[l_EncodeStrings.Length];

            for (Int32 i = 0; i < l_Ts.Length; i++)
            {
                l_Ts[i] = new T();
                // Each item is parsed and validated at once, so the first invalid item throws a
                // decode exception before duplicates are checked.
                l_Ts[i].SetEncodeString(l_EncodeStrings[i]);
            }

            // CheckDuplicateMembers sorts the array in place, so the returned entries are in
            // Compare order rather than in input order.
            if (CheckDuplicateMembers(l_Ts) == false)
            {
                throw new LB4_Additional_DecodeException(LB4_Additional_DecodeException.ReasonCode.Duplicate, "Duplicate Additional Object:" + inString);
            }

            return l_Ts;
		}

        /// <summary>
        /// 重複チェック処理
        /// </summary>
        /// <param name="inTs">重複チェックが必要なT配列</param>
        /// <returns>重複なし(true)、重複あり(false)</returns>
        public static Boolean CheckDuplicateMembers(T[] inTs)
        {
            if (inTs.Length <= 1)
            {
                return true;
            }

            // This sorts the caller's array in place. After the sort, entries that compare as
            // equal sit next to each other, so checking neighbours finds every equal pair.
            Array.Sort(inTs, Compare);

            for (Int32 i = 1; i < inTs.Length; i++)
            {
                // Two neighbours that compare as equal count as a duplicate. For entry types that
                // keep the base Compare, such as arguments, this means two entries with the same
                // step code.
                if (inTs[i - 1].Compare(inTs[i]) == 0)
                {
                    return false;
                }
            }

            T[] l_Ts_StepCD;
            T[] l_Ts_All;

            // Each all-step entry is then checked against every step-specific entry with
            // SameValue. For example, #ALL:N1 and S1:N1 in a node list differ under Compare but
            // are rejected here.
            SeparateMembers(inTs, out l_Ts_StepCD, out l_Ts_All);

            foreach (T l_Y in l_Ts_All)
            {
                foreach (T l_X in l_Ts_StepCD)
                {
                    if (l_Y.SameValue(l_X))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

		/// <summary>
		/// Arrayクラスで使用する比較メソッド
		/// </summary>
		/// <param name="inX">オブジェクト</param>
		/// <param name="inY">オブジェクト</param>
		/// <returns>比較結果</returns>
		public static Int32 Compare(LB4_Additional_Base inX, LB4_Additional_Base inY)
		{
			// Forwarding to the instance method lets Array.Sort use each type's own ordering.
			return inX.Compare(inY);
		}

		/// <summary>
		/// 必要なステップの項目のみ抽出する。
		/// </summary>
		/// <param name="inTs">T配列</param>
		/// <param name="inStepCD">ステップCD</param>
		/// <returns>T配列</returns>
		public static T[] GetStepMembers(T[] inTs, String inStepCD)
		{
			List<T> l_List = new List<T>();

            foreach (T l_T in inTs)
			{
				// The result keeps input order and mixes entries for this exact step code
				// (case-sensitive) with all-step entries.
				if (l_T.StepCD == inStepCD || l_T.IsAllStep)
				{
					l_List.Add(l_T);
				}
			}

            return l_List.ToArray();
		}

        /// <summary>
        /// 必要なステップの項目のみ抽出する。
        /// <para>ただし、A0ステップはステップで指定された情報のみ採用</para>
        /// </summary>
        /// <param name="inTs">T配列</param>
        /// <param name="inStepCD">ステップCD</param>
        /// <returns>T配列</returns>
        public static T[] GetStepMembers_Select(T[] inTs, String inStepCD, Boolean inCenterNode)
        {
            List<T> l_List = new List<T>();

            foreach (T l_T in inTs)
            {
                // With inCenterNode true, all-step entries are skipped and only entries naming
                // this step are kept; with false this matches GetStepMembers.
                if (l_T.IsAllStep)
                {
                    if (inCenterNode)
                    {
                        continue;
                    }
                }
                else
                {
                    if (l_T.StepCD != inStepCD)
                    {
                        continue;
                    }
                }

                l_List.Add(l_T);
            }

            return l_List.ToArray();
        }

		/// <summary>
		/// T配列から文字列化
		/// </summary>
		/// <param name="inTs">T配列</param>
		/// <returns>文字列</returns>
		public static String GetString(T[] inTs)
		{
			String[] l_EncodeStrings = new String[inTs.Length];

			for (Int32 i = 0; i < inTs.Length; i++)
			{
				l_EncodeStrings[i] = inTs[i].EncodeString;
			}

			// Items2String is the counterpart of the String2Items split in GetMembers, so the
			// output can be parsed again.
			return Func_Common.Items2String(l_EncodeStrings);
		}

		/// <summary>
		/// リストをステップCD指定と全ステップ指定に分ける。
		/// </summary>
		/// <param name="inTs">リスト</param>
		/// <param name="outTs_StepCD">ステップCD指定リスト</param>
		/// <param name="outTs_All">全ステップ指定リスト</param>
		public static void SeparateMembers(T[] inTs, out T[] outTs_StepCD, out T[] outTs_All)
		{
			List<T> l_List_StepCD = new List<T>();
			List<T> l_List_All = new List<T>();

			foreach (T l_T in inTs)
			{
				// Every entry lands in exactly one of the two arrays, keeping input order; after a
				// sort that order is the sorted one.
				if (l_T.IsAllStep)
				{
					l_List_All.Add(l_T);
				}
				else
				{
					l_List_StepCD.Add(l_T);

				}
			}

			outTs_StepCD = l_List_StepCD.ToArray();
			outTs_All = l_List_All.ToArray();
		}
	}
}
