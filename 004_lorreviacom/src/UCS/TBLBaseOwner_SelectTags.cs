/*
 * Abstract table base that stores select tags in two forms: an encoded string (the stored form)
 * and a string array that is decoded from it lazily. Setting the string clears the cached array.
 * Setting the array sorts it and regenerates the string. Matching and merging against another tag
 * array assume both arrays are sorted with the same case-sensitive string.Compare.
 */
using System;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS
{
	namespace Central
	{
		/// <summary>
		/// セントラル共通ＤＢテーブルベースクラス(Select-Tags配列有り)
		/// </summary>
		/// <remarks>Select-Tagの設定は単一string[]で可能となるクラスに継承</remarks>
		public abstract class TBLBaseOwner_SelectTags : TBLBaseOwner
		{
			/// <summary>
			/// Select-Tag値（エンコードドキュメント用）
			/// </summary>
			private string m_SelectTag_DBString = null;

			/// <summary>
			/// Tag値（エンコードドキュメント用）
			/// </summary>
			protected string SelectTag_DBString
			{
				get
				{
					// An empty string is treated as null, so callers only ever see null or real
					// content.
					if( string.IsNullOrEmpty(m_SelectTag_DBString) )
					{
						return( null );
					}
					return( m_SelectTag_DBString );
				}
				set
				{
					if( string.IsNullOrEmpty(value) )
					{
						m_SelectTag_DBString = null;
					}
					else
					{
						m_SelectTag_DBString = value;
					}
					// Dropping the cached array forces the next SelectTags read to decode the new
					// string.
					m_SelectTags = null;
				}
			}

			/// <summary>
			/// Select-Tags
			/// </summary>
			private string[] m_SelectTags = null;

			/// <summary>
			/// Select-Tags[]
			/// </summary>
			/// <value>Select-Tags[]文字列配列</value>
			public virtual string[] SelectTags
			{
				get
				{
					if( m_SelectTags == null )
					{
						if( string.IsNullOrEmpty(SelectTag_DBString) )
						{
							m_SelectTags = new string[0];
						}
						else
						{
							// Decodes the stored string with BSTRX, the same encoding the array
							// setter uses to write it.
							m_SelectTags = new BSTRX(SelectTag_DBString, BSTRX.StringStyle.Plain).Items;
						}
					}
					return( m_SelectTags );
				}
				set
				{
					if( value.Length == 0 )
					{
						m_SelectTags = new string[0];
						SelectTag_DBString = null;
					}
					else
					{
						// Sorts the caller's array in place, using the same comparison as
						// MatchSelectTag and MergeSelectTags.
						Array.Sort(value, (string inX, string inY) => { return( string.Compare(inX, inY, false) ); });
						m_SelectTags = value;
						// Assigning the string clears m_SelectTags again, so the next read decodes
						// the newly encoded string instead of reusing this array.
						SelectTag_DBString = new BSTRX(SelectTags).Plain;
					}
				}
			}

			/// <summary>
			/// SelectTag_BaseString値
			/// </summary>
			protected string SelectTag_EncodeString
			{
				get
				{
					// Null becomes an empty string here, while the setter turns empty back into
					// null.
					if( SelectTag_DBString == null )
					{
						return( string.Empty );
					}
					return( SelectTag_DBString );
				}
				set
				{
					if( string.IsNullOrEmpty(value) )
					{
						SelectTag_DBString = null;
					}
					else
					{
						SelectTag_DBString = value;
					}
				}
			}

			/// <summary>
			/// Select-Tags や　Tag[0-2][Hex] を引き受けるＣＳＶ中継用
			/// </summary>
			public string SelectTag_CSVString
			{
				get
				{
					return new CSV(SelectTags).Plain;
				}
				set
				{
					// Goes through the SelectTags setter, so CSV input ends up sorted and
					// re-encoded.
					SelectTags = new CSV(value, CSV.StringStyle.Plain).Items;
				}
			}

			/// <summary>
			/// Select-Tags有無
			/// </summary>
			public bool UseSelectTags
			{
				get
				{
					if( SelectTags.Length == 0 )
					{
						return( false );
					}
					return( true );
				}
			}

			/// <summary>
			/// 対象アッパーで一つでもＳｅｌｅｃｔ－Ｔａｇマッチング文字列が有るかチェック
			/// </summary>
			/// <param name="inSelectTags">セレクトタグ配列</param>
			/// <returns>ture=一つでもＳｅｌｅｃｔ－Ｔａｇマッチング文字列有り、false=一つもない</returns>
			/// <remarks>対象のＳｅｌｅｃｔ－Ｔａｇが無い場合、ｆａｌｓｅ返し</remarks>
			public bool MatchSelectTag(string[] inSelectTags)
			{
				// An empty array on either side never matches.
				if( SelectTags.Length == 0 )
				{
					return( false );		//--> Node非選択
				}
				if( inSelectTags.Length == 0 )
				{
					return( false );		//--> Select-Tag未設定（ユーザー側がＮｏｄｅ未指定）
				}
				// Walks both sorted arrays in one pass and advances whichever side is smaller. For
				// example, own {"a","c"} against {"b","c"}: "a" is less than "b" so index0 moves
				// to 1, "c" is greater than "b" so index1 moves to 1, then "c" equals "c" and the
				// method returns true.
				int w_Index0 = 0;
				int w_Index1 = 0;
				while( true )
				{
					int w_CompareValue = string.Compare(SelectTags[w_Index0], inSelectTags[w_Index1], false);
					if( w_CompareValue == 0 )
					{
						return( true );
					}
					else if( w_CompareValue < 0 )
					{
						w_Index0++;
						if( w_Index0 == SelectTags.Length )
						{
							return( false );		//--> マッチング無し
						}
					}
					else
					{
						w_Index1++;
						if( w_Index1 == inSelectTags.Length )
						{
							break;		//--> マッチング無し
						}
					}
				}
				// Reached only after the break, when the argument array runs out first.
				return( false );
			}

			/// <summary>
			/// 対象アッパーをＳｅｌｅｃｔ－Ｔａｇマージ
			/// </summary>
			/// <param name="inSelectTags">セレクトタグ配列</param>
			/// <returns>マージされたＳｅｌｅｃｔ－Ｔａｇ</returns>
			public string[] MergeSelectTags(string[] inSelectTags)
			{
				// If one side is empty, the other array is returned as is, without merging.
				if( SelectTags.Length == 0 )
				{
					return( inSelectTags );
				}
				else if( inSelectTags.Length == 0 )
				{
					return( SelectTags );
				}
				// The merge is given the same comparison that was used for sorting, so both inputs
				// are in the order it expects.
				ArrayMerge<string> w_Comparison = new ArrayMerge<string>(
					(string inX, string inY) => { return( string.Compare(inX, inY, false) ); }
				);
				return w_Comparison.Exec(SelectTags, inSelectTags);
			}
		}
	}
}
