/*
 * Keeps an INI document in memory as head comment lines plus keyed records, and lets derived
 * classes load it from lines of text and save it back to lines. LoadINIRecordStrings parses the
 * lines into records. The keyword lookups and the indexer find or add records.
 * SaveINIRecordStrings stamps the head and writes the lines, and Merge folds another instance in.
 * Every method and property that reads or changes the two lists holds a WaitMutex whose name comes
 * from the data name. ExceptIPAddr is separate: it parses a network address with an 8, 16, 24 or
 * 32 bit mask and matches addresses by whole octets.
 */
using System;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
	public class INIBase
	{
		/// <summary>
		/// Poll interval passed to every WaitMutex taken here; derived classes reuse it for their
		/// own locking.
		/// </summary>
		protected const int c_MutexSleepIntervalMilliSeconds = 100;

		/// <summary>
		/// Written into the save stamp line by HeadEdit and into the pattern that finds older
		/// stamps.
		/// </summary>
		private string m_ClassName;
		/// <summary>
		/// 指定したKeywordが無いときの動作
		/// true:例外 false:新規INIRecord作成
		/// </summary>
		private bool m_ThrowKeywordNotFoundException;

		/// <summary>
		/// Labels error messages and, lowercased, forms the lock name; INIFile.SaveAs changes it.
		/// </summary>
		private string m_INIDataName;
		/// <summary>
		/// Comment lines that appear before the first [keyword] line; SaveINIRecordStrings writes
		/// them first.
		/// </summary>
		private List<string> m_HeadCommentList;
		private List<INIRecord> m_INIRecordList;
		public string ClassName
		{
			get { return m_ClassName; }
			set { m_ClassName = value; }
		}
		public bool ThrowKeywordNotFoundException
		{
			get { return m_ThrowKeywordNotFoundException; }
			set { m_ThrowKeywordNotFoundException = value; }
		}
		internal string INIDataName
		{
			get { return m_INIDataName; }
			set { m_INIDataName = value; }
		}
		/// <summary>
		/// Data names that differ only in case give the same lock name, so such instances share one
		/// lock.
		/// </summary>
		protected string MutexString
		{
			get { return "lorrevia.com.Bridge.Common.INIBase." + m_INIDataName.ToLower(); }
		}
		/// <summary>
		/// A new array is built under the lock, so callers can enumerate it while the list changes.
		/// </summary>
		public string[] HeadComments
		{
			get
			{
				using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
				{
					return m_HeadCommentList.ToArray();
				}
			}
		}
		/// <summary>
		/// The array is new, but the INIRecord objects in it are the live ones, so changing them
		/// changes this instance.
		/// </summary>
		public INIRecord[] INIRecords
		{
			get
			{
				using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
				{
					return m_INIRecordList.ToArray();
				}
			}
		}
		/// <summary>
		/// Packs each record as a three-item BSTRX of keyword, parameter string and comment string.
		/// Its Plain form becomes item i of an outer BSTRX, which is returned in Base64Extension
		/// form. Head comments are not included.
		/// </summary>
		public string EncodeString
		{
			get
			{
				using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
				{
					BSTRX sb1_BSTRX = new BSTRX(INIRecords.Length);
					// INIRecords is read while this lock is already held, taking the same mutex
					// again and building a fresh array on each access.
					for (int i = 0; i < INIRecords.Length; i++)
					{
						INIRecord ir = INIRecords[i];
						BSTRX sb2_BSTRX = new BSTRX(3);
						sb2_BSTRX[0] = ir.Keyword;
						sb2_BSTRX[1] = ir.ParamString;
						sb2_BSTRX[2] = ir.CommentString;
						sb1_BSTRX[i] = sb2_BSTRX.Plain;
					}
					return sb1_BSTRX.Base64Extension;
				}
			}
			// Replaces every record by reversing the getter's packing. The new records go straight
			// into the list, without the duplicate check and EmptyConvert that doAddINIRecord
			// applies.
			set
			{
				using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
				{
					m_INIRecordList.Clear();
					BSTRX sb1_BSTRX = new BSTRX(value, BSTRX.StringStyle.Base64Extension);
					foreach (string s1 in sb1_BSTRX.Items)
					{
						BSTRX sb2_BSTRX = new BSTRX(s1, BSTRX.StringStyle.Plain);
						m_INIRecordList.Add(new INIRecord(this, sb2_BSTRX[0], sb2_BSTRX[1], sb2_BSTRX[2]));
					}
				}
			}
		}

		public INIBase(string inClassName, string inINIDataName, bool inThrowKeywordNotFoundException)
		{
			m_ClassName = inClassName;
			m_INIDataName = inINIDataName;
			m_ThrowKeywordNotFoundException = inThrowKeywordNotFoundException;
			m_HeadCommentList = new List<string>();
			m_INIRecordList = new List<INIRecord>();
		}
		/// <summary>
		/// Rebuilds both lists from raw lines. Empty lines are skipped. Lines starting with # go to
		/// the head list until the first [keyword] line, and after it to the current record's
		/// comments. Other lines become parameters of the current record through DecodeData. Other
		/// lines that come before any section are dropped.
		/// </summary>
		protected void LoadINIRecordStrings(string[] inINIRecordStrings)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				m_HeadCommentList = new List<string>();
				m_INIRecordList = new List<INIRecord>();
				List<string> commentList = m_HeadCommentList;
				int rowNumber = 0;
				INIRecord currentINIRecord = null;
				foreach (string s1 in inINIRecordStrings)
				{
					rowNumber += 1;
					if (s1.Length == 0)
						continue;

					if (s1.StartsWith("#"))
					{
						commentList.Add(s1);
					}
					else
					{
						// Only trailing spaces are trimmed, so a line with leading spaces before [
						// is read as a parameter, not a section. The keyword itself is trimmed on
						// both sides, so [ a ] gives a.
						string keyword = s1.TrimEnd();
						if (keyword.StartsWith("[") && keyword.EndsWith("]"))
						{
							keyword = keyword.Substring(1, keyword.Length - 2);
							keyword = keyword.Trim();
							if (keyword.Length == 0)
							{
								throw new UserException(m_INIDataName + " Keyword Empty Error!! Record #" + rowNumber.ToString());
							}
							// A record is committed only when the next section starts, or after
							// the loop. This way its parameters and comments are complete before
							// the duplicate check runs.
							if (currentINIRecord != null)
							{
								doAddINIRecord(currentINIRecord);
							}
							currentINIRecord = new INIRecord(this, keyword);
							commentList = currentINIRecord.CommentList;
						}
						else
						{
							if (currentINIRecord != null)
							{
								currentINIRecord.ParamList.Add(DecodeData(s1));
							}
						}
					}
				}
				// With no section at all, the head comments remain and the record list stays
				// empty.
				if (currentINIRecord == null)
					return;
				doAddINIRecord(currentINIRecord);
			}
		}
		/// <summary>
		/// INIレコード追加処理
		/// </summary>
		/// <param name="inINIRecord">INIレコード</param>
		private void doAddINIRecord(INIRecord inINIRecord)
		{
			// Two keywords clash when their SearchKeyword values are equal; the earlier record
			// stays and loading stops with an exception.
			foreach (INIRecord searchRecord in m_INIRecordList)
			{
				if (inINIRecord.SearchKeyword == searchRecord.SearchKeyword)
				{
					throw new UserException(string.Format("{0} {1} Keyword Multi Define", m_INIDataName, inINIRecord.Keyword));
				}
			}
			inINIRecord.EmptyConvert();
			m_INIRecordList.Add(inINIRecord);
		}
		/// <summary>
		/// パラメータの加工
		/// </summary>
		private string DecodeData(string inData)
		{
			// A value shorter than two characters, such as a lone quote, is returned unchanged.
			// The value "a""b" loses its outer quotes and its doubled quote collapses, giving a"b.
			if (inData.Length < 2)
				return inData;

			//文字列を「"」で囲っているときは"を外し""を"に変換する
			if (inData.StartsWith("\"") && inData.EndsWith("\""))
				return inData.Substring(1, inData.Length - 2).Replace("\"\"", "\"");
			else
				return inData;
		}

		/// <summary>
		/// Keyword検索
		/// </summary>
		/// <param name="inKeyword">Keyword</param>
		/// <returns>Keywordがあればtrue</returns>
		public bool SearchKeyword(string inKeyword)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				int iIndex = doSearchKeyword(inKeyword);
				if (iIndex == -1)
					return false;
				else
					return true;
			}
		}
		/// <summary>
		/// Keyword検索
		/// </summary>
		/// <param name="inKeyword">Keyword</param>
		/// <param name="outINIRecord">INIRecord</param>
		/// <returns>Keywordがあればtrue</returns>
		public bool SearchKeyword(string inKeyword, out INIRecord outINIRecord)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				outINIRecord = null;

				int iIndex = doSearchKeyword(inKeyword);
				if (iIndex == -1)
					return false;
				outINIRecord = m_INIRecordList[iIndex];
				return true;
			}
		}
		/// <summary>
		/// Lowercases the argument before comparing, so a record is found only if its SearchKeyword
		/// equals that lowercase form. Returns the first match's index, or -1. Callers already hold
		/// the mutex.
		/// </summary>
		private int doSearchKeyword(string inKeyword)
		{
			string strIgnoreCaseKeyword = inKeyword.ToLower();
			for (int loop = 0; loop < m_INIRecordList.Count; loop++)
				if (m_INIRecordList[loop].SearchKeyword == strIgnoreCaseKeyword)
					return loop;
			return -1;
		}
		/// <summary>
		/// Keyword削除
		/// </summary>
		/// <param name="inKeyword">Keyword</param>
		/// <returns></returns>
		public bool RemoveKeyword(string inKeyword)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				int iIndex = doSearchKeyword(inKeyword);
				if (iIndex == -1)
					return false;
				m_INIRecordList.RemoveAt(iIndex);
				return true;
			}
		}
		/// <summary>
		/// Keyword指定でのINIRecord取得
		/// </summary>
		/// <param name="inKeyword">Keyword</param>
		public INIRecord this[string inKeyword]
		{
			// A missing keyword either throws or, when m_ThrowKeywordNotFoundException is false,
			// appends a new record. A plain read can therefore add a record that a later save
			// writes out.
			get
			{
				using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
				{
					int iIndex = doSearchKeyword(inKeyword);
					if (iIndex == -1)
					{
						if (m_ThrowKeywordNotFoundException == true)
							throw new UserException(string.Format("Keyword Not Found:{0}/{1}", m_INIDataName, inKeyword));
						INIRecord ir = new INIRecord(this, inKeyword);
						m_INIRecordList.Add(ir);
						return ir;
					}
					else
					{
						return m_INIRecordList[iIndex];
					}
				}
			}
		}

		/// <summary>
		/// INIレコードString情報取得
		/// </summary>
		/// <returns>INIレコードStringリスト</returns>
		protected string[] SaveINIRecordStrings(string inSystemCD)
		{
			// Builds the lines to write: the stamped head comments, then for each record a blank
			// line, the [Keyword] line and its SaveStrings. If the record has comments, a blank
			// line and those comments follow. Comments read after a section header therefore come
			// back below its parameters.
			List<string> commentList;
			string[] plainstrings;
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				commentList = new List<string>();
				// HeadEdit replaces m_HeadCommentList, so the new stamp stays in memory after
				// saving.
				HeadEdit(inSystemCD);
				foreach (string comment in m_HeadCommentList)
				{
					commentList.Add(comment);
				}
				foreach (INIRecord ir in m_INIRecordList)
				{
					commentList.Add(string.Empty);
					commentList.Add("[" + ir.Keyword + "]");
					plainstrings = ir.SaveStrings;
					foreach (string s2 in plainstrings)
					{
						commentList.Add(s2);
					}
					if (ir.CommentList.Count > 0)
					{
						commentList.Add(string.Empty);
						foreach (string s2 in ir.CommentList)
						{
							commentList.Add(s2);
						}
					}
				}
				plainstrings = commentList.ToArray();
			}
			return plainstrings;
		}
		/// <summary>
		/// Puts a fresh stamp with ClassName, system code and current UTC time at the top. Drops
		/// older lines matching the same stamp text with the time left empty, used as a regular
		/// expression anchored at the start. Only stamps for this class and system code are
		/// replaced; stamps for other codes stay.
		/// </summary>
		private void HeadEdit(string inSystemCD)
		{
			List<string> head = new List<string>();
			head.Add(string.Format("# this {2} was created by {0} --- {1}", inSystemCD, "UTC " + DateTime.UtcNow.ToString(), ClassName));
			string mask = "^" + string.Format("# this {2} was created by {0} --- {1}", inSystemCD, string.Empty, ClassName);
			foreach (string row in m_HeadCommentList)
			{
				if (CheckMethod.RegularExpression(row, mask) == false)
				{
					head.Add(row);
				}
			}
			m_HeadCommentList = head;
		}
		/// <summary>
		/// Appends all of inINIBase's head comments. A new keyword adds the incoming record object
		/// itself. An existing keyword with different Params turns its old parameters into #
		/// comments between two markers, takes the new parameters and appends the incoming
		/// comments. The markers share one time taken at the start. When Params compare equal, the
		/// incoming comments are not taken.
		/// </summary>
		public void Merge(INIBase inINIBase)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				UTCDateTime dt = UTCDateTime.NowDateTime;
				foreach (string comment in inINIBase.HeadComments)
				{
					m_HeadCommentList.Add(comment);
				}
				foreach (INIRecord ir in inINIBase.INIRecords)
				{
					INIRecord oir;
					// SearchKeyword takes this instance's mutex again while Merge already holds
					// it.
					if (SearchKeyword(ir.Keyword, out oir))
					{
						if (!CheckMethod.CompareStrings(oir.Params, ir.Params))
						{
							if (oir.ParamList.Count > 0)
							{
								oir.CommentList.Add("# ↓system comment out - " + dt.ToDisplayLocalDateTimeWithMillisec() + "↓");
								foreach (string s1 in oir.ParamList)
									oir.CommentList.Add("#" + s1);
								oir.CommentList.Add("# ↑system comment out - " + dt.ToDisplayLocalDateTimeWithMillisec() + "↑");
							}
							oir.ParamList.Clear();
							foreach (string s1 in ir.ParamList)
								oir.ParamList.Add(s1);
							foreach (string s1 in ir.CommentList)
								oir.CommentList.Add(s1);
						}
					}
					else
					{
						// The same INIRecord object is now held by both instances.
						m_INIRecordList.Add(ir);
					}
				}
			}
		}
	}
	/// <summary>
	/// 除外IPアドレス
	/// </summary>
	public class ExceptIPAddr
	{
		/// <summary>
		/// ネットワークアドレス
		/// </summary>
		public int[] NetworkAddr { get; private set; }
		/// <summary>
		/// ループ回数
		/// </summary>
		public int LoopCount { get; private set; }

		/// <summary>
		/// Expects exactly two CSV items: an address and a mask length. Only 8, 16, 24 and 32 are
		/// accepted, giving 1 to 4 octets to compare. A mask of 24 gives LoopCount 3, so the fourth
		/// octet of the address plays no part.
		/// </summary>
		public ExceptIPAddr(string inString)
		{
			CSV CSV_EIA = new CSV(inString, CSV.StringStyle.Plain);
			if (CSV_EIA.Items.Length != 2)
				throw new UserException("Invalid ExceptIPAddr:" + inString);
			NetworkAddr = doGetAddr(CSV_EIA[0]);
			int MaskBitLength;
			if (int.TryParse(CSV_EIA[1], out MaskBitLength) == false)
				throw new UserException("Invalid ExceptIPAddr MaskBitLength:" + CSV_EIA[1]);

			if (MaskBitLength == 8)
			{
				LoopCount = 1;
				return;
			}
			if (MaskBitLength == 16)
			{
				LoopCount = 2;
				return;
			}
			if (MaskBitLength == 24)
			{
				LoopCount = 3;
				return;
			}
			if (MaskBitLength == 32)
			{
				LoopCount = 4;
				return;
			}
			throw new UserException("Invalid ExceptIPAddr MaskBitLength:" + CSV_EIA[1]);
		}

		/// <summary>
		/// Requires four dot-separated integers, each from 0 to 255.
		/// </summary>
		private int[] doGetAddr(string inString)
		{
			int[] addr = new int[4];
			string[] ipstrings = inString.Split('.');
			if (ipstrings.Length != 4)
				throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);

			for (int loop = 0; loop < 4; loop++)
			{
				if (int.TryParse(ipstrings[loop], out addr[loop]) == false)
					throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
				if (addr[loop] < 0)
					throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
				if (addr[loop] > 255)
					throw new UserException("Invalid ExceptIPAddr NetworkAddr:" + inString);
			}
			return addr;
		}
		/// <summary>
		/// IPアドレスマッチング処理
		/// </summary>
		/// <param name="inAddr">IPアドレス</param>
		/// <returns></returns>
		public bool Match(int[] inAddr)//IPアドレスマッチング処理
		{
			// Compares the first LoopCount octets, so inAddr needs at least that many elements.
			// With LoopCount 2, any address whose first two octets equal NetworkAddr's matches,
			// whatever its last two.
			for (int loop = 0; loop < LoopCount; loop++)
			{
				if (inAddr[loop] != NetworkAddr[loop])
				{
					return false;
				}
			}
			return true;
		}
	}
}
