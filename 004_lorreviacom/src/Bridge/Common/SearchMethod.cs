using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Binary search（二分探索）を行う基本クラス
	/// </summary>
	public class SearchMethod<ObjectType>
	{
		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="inObjectComparer">ObjectCompareインスタンス</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectComparer) 
		{
			int aIndex;
			ObjectType aObjectType;
			return BinarySearch(inArray, inTarget, inObjectComparer, out aIndex, out aObjectType);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="inObjectCompare">ObjectCompareインスタンス</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectCompare, out int outIndex)
		{
			ObjectType aObjectType;
			return BinarySearch(inArray, inTarget, inObjectCompare, out outIndex, out aObjectType);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outObject">見つかった場合その要素／見つからなかった場合 既定値。</param>
		/// <param name="inObjectCompare">ObjectCompareインスタンス</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectCompare, out ObjectType outObject)
		{
			int aIndex;
			return BinarySearch(inArray, inTarget, inObjectCompare, out aIndex, out outObject);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <param name="outObject">見つかった場合その要素／見つからなかった場合 既定値。</param>
		/// <param name="inObjectCompare">ObjectCompareインスタンス</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, ObjectComparer<ObjectType> inObjectCompare, out int outIndex, out ObjectType outObject)
		{
			// The array must already be sorted by the same comparer; otherwise Array.BinarySearch
			// can miss elements that are present.
			outIndex = Array.BinarySearch<ObjectType>(inArray, inTarget, inObjectCompare);
			// Array.BinarySearch returns the complement of the insertion point when not found;
			// that is flattened to -1, so the insertion point is lost.
			if (outIndex < 0)
			{
				outIndex = -1;
				outObject = default(ObjectType);
				return false;
			}
			// With duplicate keys, any one of the equal elements may be returned, not necessarily
			// the first.
			outObject = inArray[outIndex];
			return true;
		}

		/// <summary>
		/// ObjectCompareインスタンス
		/// </summary>
		public ObjectComparer<ObjectType> ObjectComparer { get; set; }

		/// <summary>
		/// Comparisonデリゲートを指定して初期化
		/// <code>
		/// SearchMethod&lt;string&gt; ss = new SearchMethod&lt;string&gt;((inObject1, inObject2) =&gt; string.Compare(inObject1, inObject2, true));
		/// </code>
		/// </summary>
		public SearchMethod(Comparison<ObjectType> inComparison)
		{
			// The delegate is wrapped once and reused by every instance search; ObjectComparer may
			// be replaced later through its setter.
			ObjectComparer = new ObjectComparer<ObjectType>(inComparison);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget)
		{
			// Uses the current ObjectComparer property, so assigning a different comparer changes
			// the ordering these searches expect.
			return BinarySearch(inArray, inTarget, ObjectComparer);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, out int outIndex)
		{
			return BinarySearch(inArray, inTarget, ObjectComparer, out outIndex);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outObject">見つかった場合その要素／見つからなかった場合 既定値。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, out ObjectType outObject)
		{
			return BinarySearch(inArray, inTarget, ObjectComparer, out outObject);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <param name="outObject">見つかった場合その要素／見つからなかった場合 既定値。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public bool BinarySearch(ObjectType[] inArray, ObjectType inTarget, out int outIndex, out ObjectType outObject)
		{
			return BinarySearch(inArray, inTarget, ObjectComparer, out outIndex, out outObject);
		}
	}

	/// <summary>
	/// Comparison&lt;ObjectType&gt;のラッパークラス
	/// </summary>
	/// <typeparam name="ObjectType">探索を行うの指定</typeparam>
	public class ObjectComparer<ObjectType> : IComparer<ObjectType>
	{
		private Comparison<ObjectType> m_Comparison;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <code><![CDATA[
		/// ObjectComparer<string> aObjectComparer = 
		/// 	new ObjectComparer<string>((inObject1, inObject2) => string.Compare(inObject1, inObject2, true));
		/// ]]></code>
		public ObjectComparer(Comparison<ObjectType> inComparison)
		{
			m_Comparison = inComparison;
		}

		/// <summary>
		/// インスタンスを比較して、1 つが他方より小さいか、大きいか
		/// 、または等しいかを示す符号付き整数を返します。
		/// （Interface IComparer（Of Object(ObjectType) の実装）
		/// </summary>
		/// <param name="inObject1">比較する最初のオブジェクトです。</param>
		/// <param name="inObject2">比較する 2 番目のオブジェクトです。</param>
		/// <returns>比較結果を示す符号付き整数</returns>
		public int Compare(ObjectType inObject1, ObjectType inObject2)
		{
			// The delegate is invoked as-is; a null delegate passed to the constructor fails only
			// when the first comparison runs.
			return m_Comparison(inObject1, inObject2);
		}
	}

	/// <summary>
	/// SearchMethod staticメソッド
	/// </summary>
	public class SearchMethod
	{
		#region BinarySearch static メソッド群

		/// <summary>
		/// 汎用的な Binary search（二分探索） を行う。
		/// </summary>
		/// <typeparam name="ObjectType">探索を行うの指定</typeparam>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="inComparison">Comparisonデリゲート</param>
		/// <code><![CDATA[
		/// SearchMethod.BinarySearch(aArray, aTarget, (inObject1, inObject2) => string.Compare(inObject1, inObject2, true));
		/// ]]></code>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison)
		{
			// A new comparer wrapper is created on every call; callers searching repeatedly can
			// hold a SearchMethod instance instead.
			return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison));
		}

		/// <summary>
		/// 汎用的な Binary search（二分探索） を行う。
		/// </summary>
		/// <typeparam name="ObjectType">探索を行うの指定</typeparam>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="inComparison">Comparisonデリゲート</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <code><![CDATA[
		/// SearchMethod.BinarySearch(aArray, aTarget, (inObject1, inObject2) => string.Compare(inObject1, inObject2, true), out aIndex);
		/// ]]></code>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison, out int outIndex)
		{
			return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison), out outIndex);
		}

		/// <summary>
		/// 汎用的な Binary search（二分探索） を行う。
		/// </summary>
		/// <typeparam name="ObjectType">探索を行うの指定</typeparam>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="inComparison">Comparisonデリゲート</param>
		/// <param name="outString">見つかった場合その要素／見つからなかった場合 既定値。</param>
		/// <code><![CDATA[
		/// SearchMethod.BinarySearch(aArray, aTarget, (inObject1, inObject2) => string.Compare(inObject1, inObject2, true), out aObject);
		/// ]]></code>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison, out ObjectType outString)
		{
			return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison), out outString);
		}

		/// <summary>
		/// 汎用的な Binary search（二分探索） を行う。
		/// </summary>
		/// <typeparam name="ObjectType">探索を行うの指定</typeparam>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="inComparison">Comparisonデリゲート</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <param name="outString">見つかった場合その要素／見つからなかった場合 既定値。</param>
		/// <code><![CDATA[
		/// SearchMethod.BinarySearch(aArray, aTarget, (inObject1, inObject2) => string.Compare(inObject1, inObject2, true), out aIndex, out aObject);
		/// ]]></code>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch<ObjectType>(ObjectType[] inArray, ObjectType inTarget, Comparison<ObjectType> inComparison, out int outIndex, out ObjectType outString) 
		{
			return SearchMethod<ObjectType>.BinarySearch(inArray, inTarget, new ObjectComparer<ObjectType>(inComparison), out outIndex, out outString);
		}

		#endregion

		/// <summary>
		/// string用デフォルトObjectComparerオブジェクト（public Property）
		/// </summary>
		public static ObjectComparer<string> ObjectComparer_String
		{
			get 
			{
				// Lazy creation without locking; concurrent first calls may build two equivalent
				// comparers, which is harmless since both compare the same way.
				if (null == s_ObjectComparer_String) 
				{
					s_ObjectComparer_String = new ObjectComparer<string>(doObjectCpmparer_String);
				}
				return s_ObjectComparer_String;
			}
			// Assigning replaces the comparer used by all BinarySearch_String calls process-wide;
			// assigning null restores the default on next read.
			set { s_ObjectComparer_String = value; }
		}

		private static ObjectComparer<string> s_ObjectComparer_String;
			
		private static int doObjectCpmparer_String(string inObject1, string inObject2) 
		{
			// Case-insensitive, culture-sensitive comparison; string arrays searched with it must
			// be sorted the same way, e.g. with this comparer.
			return string.Compare(inObject1, inObject2, true);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch_String(string[] inArray, string inTarget) 
		{
			return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch_String(string[] inArray, string inTarget, out int outIndex) 
		{
			return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String, out outIndex);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outString">見つかった場合文字／見つからなかった場合 null。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch_String(string[] inArray, string inTarget, out string outString) 
		{
			return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String, out outString);
		}

		/// <summary>
		/// Binary search（二分探索） を行う。
		/// </summary>
		/// <param name="inArray">探索対象の配列</param>
		/// <param name="inTarget">探索キー</param>
		/// <param name="outIndex">見つかった場合ポジション番号／見つからなかった場合 -1。</param>
		/// <param name="outString">見つかった場合文字／見つからなかった場合 null。</param>
		/// <returns>見つかった場合 true／見つからなかった場合 false。</returns>
		public static bool BinarySearch_String(string[] inArray, string inTarget, out int outIndex, out string outString) 
		{
			return SearchMethod<string>.BinarySearch(inArray, inTarget, ObjectComparer_String, out outIndex, out outString);
		}
	}
}
