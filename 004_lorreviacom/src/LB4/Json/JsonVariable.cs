/*
 * Represents a Key/Value variable and parses lists of them. A CSV string is split into items by
 * Func_Common.String2Items, each item is turned into a variable by splitting at the first colon,
 * and the list is validated. Validation rewrites each Key and Value with the checked form, sorts
 * the array in place by key ignoring case and rejects duplicate keys. GetCSVString goes the other
 * way, joining each Key:Value item with Func_Common.Items2String.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

using lorrevia.com.LB4.Common;
using lorrevia.com.Bridge.Json;
using lorrevia.com.Bridge.Common;

namespace  lorrevia.com.LB4.Json
{
	/// <summary>
	/// 変数
	/// </summary>
	[DataContract]
	public class JsonVariable : JsonBase
	{
		/// <summary>
		/// Only the first occurrence splits, so a value may itself contain colons.
		/// </summary>
		private const string c_Separator = ":";

		#region インスタンス化

		/// <summary>
		/// 変数のCSV文字列から変数リストを取得します
		/// </summary>
		/// <param name="inCSVString">変数のCSV文字列</param>
		/// <returns>変数リスト</returns>
		public static JsonVariable[] GetJsonVariables(string inCSVString)
		{
			// The limit is compared against every item String2Items returns, before blank items
			// are dropped below. Blank items therefore count toward the limit, and the exception's
			// error value holds the limit.
			string[] tlist = Func_Common.String2Items(inCSVString);
			if (tlist.Length > INILB4Check.INIInstance.LB4_VariableCountInStep)
			{
				throw new JsonCheckException(JsonCheckException.ReasonCode.ItemOverflow,
					INILB4Check.INIInstance.LB4_VariableCountInStep.ToString(),
					"Variable Count Maximum Over");
			}
			List<JsonVariable> list = new List<JsonVariable>();
			foreach (string item in tlist)
			{
				// Items are trimmed, and empty or whitespace-only items are skipped rather than
				// rejected.
				string work = item.Trim();
				if (work.Length != 0)
				{
					list.Add(new JsonVariable(work));
				}
			}
			JsonVariable[] ret = list.ToArray();
			// Validates and sorts the new array in place before returning it, so the caller
			// receives it in key order.
			CheckVariables(ret);
			return ret;
		}
		/// <summary>
		/// 変数リストのチェックを行います
		/// </summary>
		/// <param name="inJsonVariables">変数リスト</param>
		public static void CheckVariables(JsonVariable[] inJsonVariables)
		{
			foreach (JsonVariable item in inJsonVariables)
			{
				// Check may replace Key and Value with their checked form, so the sort below works
				// on those forms.
				item.Check();
			}
			// Sorting puts keys that are equal ignoring case next to each other, so one pass over
			// neighbours finds duplicates. For example, "path" and "PATH" end up adjacent and
			// compare to 0, which throws Duplicate. Arrays of length 0 or 1 skip the loop. The
			// caller's array order is changed.
			Array.Sort(inJsonVariables, Compare);
			for (int i = 1; i < inJsonVariables.Length; i++)
			{
				if (Compare(inJsonVariables[i - 1], inJsonVariables[i]) == 0)
				{
					throw new JsonCheckException(JsonCheckException.ReasonCode.Duplicate,
						"Variable Key Duplication:" + inJsonVariables[i].Key);
				}
			}
		}
		/// <summary>
		/// 変数リストから変数のCSV文字列を取得します
		/// </summary>
		/// <param name="inJsonVariables">変数リスト</param>
		/// <returns>変数のCSV文字列</returns>
		public static string GetCSVString(JsonVariable[] inJsonVariables)
		{
			string[] cells = new string[inJsonVariables.Length];
			for (int i = 0; i < inJsonVariables.Length; i++)
			{
				// Cells keep the array's order, each built as Key:Value.
				cells[i] = inJsonVariables[i].EncodeString;
			}
			return Func_Common.Items2String(cells);
		}

		#endregion

		#region JsonインスタンスをC#オブジェクトに展開(静的メソッド)

		/// <summary>
		/// JsonVariableオブジェクトを取得します
		/// </summary>
		/// <param name="inJsonString">Json文字列</param>
		/// <returns>JsonVariableオブジェクト</returns>
		public static JsonVariable GetObject(string inJsonString)
		{
			return Deserialize<JsonVariable>(inJsonString);
		}
		/// <summary>
		/// JsonVariableオブジェクトのJson文字列を取得します
		/// </summary>
		/// <param name="inJsonVariable">JsonVariableオブジェクト</param>
		/// <returns>Json文字列</returns>
		public static string GetJsonString(JsonVariable inJsonVariable)
		{
			return Serialize(inJsonVariable);
		}

		#endregion

		/// <summary>
		/// JsonVariable
		/// </summary>
		public JsonVariable()
		{
		}
		/// <summary>
		/// JsonVariable
		/// </summary>
		/// <param name="inEncodeString">キー+区切り+値</param>
		public JsonVariable(string inEncodeString)
		{
			// Splits the string through the private EncodeString setter.
			this.EncodeString = inEncodeString;
		}
		/// <summary>
		/// エンコード文字列
		/// </summary>
		[IgnoreDataMember]
		public string EncodeString
		{
			get
			{
				// Always inserts the separator, so Key "A" with an empty Value gives "A:".
				StringBuilder ret = new StringBuilder();
				ret.Append(this.Key);
				ret.Append(c_Separator);
				ret.Append(this.Value);
				return ret.ToString();
			}
			private set
			{
				// Example cases: "A" has no colon and gives Key "A", Value "". "A:b:c" splits at
				// index 1 into Key "A", Value "b:c".
				int ixSeparator = value.IndexOf(c_Separator);
				if (ixSeparator < 0)
				{
					this.Key = value;
					this.Value = string.Empty;
					return;
				}
				// A leading colon gives an empty Key and keeps the whole string, colon included,
				// as Value. For example, ":x" gives Key "", Value ":x".
				if (ixSeparator == 0)
				{
					this.Key = string.Empty;
					this.Value = value;
					return;
				}
				// A trailing colon gives Key without it and an empty Value. For example, "A:"
				// gives Key "A", Value "".
				if (ixSeparator == ((value.Length - 1)))
				{
					this.Key = value.Substring(0, value.Length - 1);
					this.Value = string.Empty;
					return;
				}
				this.Key = value.Substring(0, ixSeparator);
				this.Value = value.Substring(ixSeparator + 1, value.Length - ixSeparator - 1);
			}
		}
		/// <summary>
		/// JsonVariable
		/// </summary>
		/// <param name="inKey">キー</param>
		/// <param name="inValue">値</param>
		public JsonVariable(string inKey, string inValue)
		{
			this.Key = inKey;
			this.Value = inValue;
		}
		/// <summary>
		/// チェック
		/// </summary>
		public void Check()
		{
			string checkWord;
			// The key is checked first. On failure, the exception's error value is the original
			// key. On success, the checked word replaces Key.
			Code_LB4Variable_Key.CheckResultCode keyCheckResult = Code_LB4Variable_Key.Check(this.Key, out checkWord);
			if (keyCheckResult != Code_LB4Variable_Key.CheckResultCode.OK)
			{
				throw new JsonCheckException(JsonCheckException.ReasonCode.VariableKey,
							this.Key, "Variable Invalid Key(" + keyCheckResult.ToString() + ")");
			}
			this.Key = checkWord;
			// checkWord is reused for the value check, after the key has already been reassigned.
			Code_LB4Variable_Value.CheckResultCode valueCheckResult = Code_LB4Variable_Value.Check(this.Value, out checkWord);
			if (valueCheckResult != Code_LB4Variable_Value.CheckResultCode.OK)
			{
				throw new JsonCheckException(JsonCheckException.ReasonCode.VariableValue,
							this.Value, "Variable Encode Invalid Value(" + valueCheckResult.ToString() + ")");
			}
			this.Value = checkWord;
		}
		/// <summary>
		/// Json文字列を取得します
		/// </summary>
		/// <returns>Json文字列</returns>
		public override string GetJsonString()
		{
			return GetJsonString(this);
		}
		/// <summary>
		/// キー
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string Key
		{
			get;
			set;
		}
		/// <summary>
		/// 値
		/// </summary>
		[DataMember(EmitDefaultValue = false, IsRequired = true)]
		public string Value
		{
			get;
			set;
		}
		/// <summary>
		/// 変数リストソート用比較。キーの大文字小文字は無視する。
		/// </summary>
		/// <param name="inX">変数1</param>
		/// <param name="inY">変数2</param>
		/// <returns>比較結果</returns>
		public static int Compare(JsonVariable inX, JsonVariable inY)
		{
			// string.Compare with ignoreCase true, so keys differing only in letter case compare
			// as equal for both sorting and the duplicate test.
			return string.Compare(inX.Key, inY.Key, true);
		}
	}
}
