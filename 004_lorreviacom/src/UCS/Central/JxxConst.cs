/*
 * Maps a statistics aggregation type to a table-name prefix: "J13" for Date and "J11" for every
 * other value. Each instance then prebuilds every statistics table name by appending a fixed
 * suffix to that prefix. GetTablePrefix is static, so callers can get the prefix without an
 * instance. The constructor calls it once, and all properties are read-only afterwards.
 */
using System;

namespace lorrevia.com.UCS.Central
{
	/// <summary>統計テーブルの名称・テーブル定義取得の共通処理</summary>
	public class JxxConst
	{
		/// <summary>テーブル名称接頭辞（取得）</summary>
		/// <param name="inStatisticsSumType">集計区分</param>
		/// <returns>接頭辞</returns>
		public static String GetTablePrefix(StatisticsSumTypeCode inStatisticsSumType)
		{
			// ここで日付集計は、J13であることを定義。
			if (inStatisticsSumType == StatisticsSumTypeCode.Date) return "J13";
			// Every StatisticsSumTypeCode value other than Date falls through to here, so no other
			// value gets its own prefix.
			return "J11";
		}

		/// <summary>
		/// This field and every other field below are assigned only in the constructor, so an
		/// instance never changes after creation.
		/// </summary>
		private StatisticsSumTypeCode m_StatisticsSumType;
		/// <summary>集計区分</summary>
		public StatisticsSumTypeCode StatisticsSumType
		{
			get { return m_StatisticsSumType; }
		}
		private String m_Prefix;
		/// <summary>テーブル名称接頭辞</summary>
		public String Prefix
		{
			get { return m_Prefix; }
		}
		private String m_JxxT;
		/// <summary>JxxXXX項目用テーブルのテーブル名称</summary>
		public String JxxT
		{
			get { return m_JxxT; }
		}
		private String m_Jxx000;
		/// <summary>JxxXXX項目用テーブル全角名称テーブル</summary>
		public String Jxx000
		{
			get { return m_Jxx000; }
		}
		private String m_Jxx001;
		/// <summary>JxxXXX項目用テーブル半角名称テーブル</summary>
		public String Jxx001
		{
			get { return m_Jxx001; }
		}
		private String m_Jxx002;
		/// <summary>JxxXXX項目用テーブル省略英数字名称テーブル</summary>
		public String Jxx002
		{
			get { return m_Jxx002; }
		}
		private String m_Jxx101;
		/// <summary>オンライン番号等名称テーブル</summary>
		public String Jxx101
		{
			get { return m_Jxx101; }
		}
		private String m_Jxx102;
		/// <summary>計算機等名称テーブル</summary>
		public String Jxx102
		{
			get { return m_Jxx102; }
		}
		private String m_Jxx201;
		/// <summary>ユーザID名称テーブル</summary>
		public String Jxx201
		{
			get { return m_Jxx201; }
		}
		private String m_Jxx401;
		/// <summary>枝番</summary>
		public String Jxx401
		{
			get { return m_Jxx401; }
		}
		private String m_Jxx402;
		/// <summary>保守集計</summary>
		public String Jxx402
		{
			get { return m_Jxx402; }
		}
		private String m_Jxx403;
		/// <summary>週別集計</summary>
		public String Jxx403
		{
			get { return m_Jxx403; }
		}
		private String m_Jxx404;
		/// <summary>時間別集計</summary>
		public String Jxx404
		{
			get { return m_Jxx404; }
		}
		private String m_Jxx405;
		/// <summary>値別集計</summary>
		public String Jxx405
		{
			get { return m_Jxx405; }
		}
		private String m_Jxx901;
		/// <summary>ファイルパス名称テーブル</summary>
		public String Jxx901
		{
			get { return m_Jxx901; }
		}
		private String m_Jxx902;
		/// <summary>文字列</summary>
		public String Jxx902
		{
			get { return m_Jxx902; }
		}
		private String m_Jxx903;
		/// <summary>数値</summary>
		public String Jxx903
		{
			get { return m_Jxx903; }
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="inStatisticsSumType">集計区分</param>
		public JxxConst(StatisticsSumTypeCode inStatisticsSumType)
		{
			m_StatisticsSumType = inStatisticsSumType;
			// The prefix must be set before the names below, because each name is built from it.
			m_Prefix = GetTablePrefix(inStatisticsSumType);

			// For example, Date gives "J13T" and any other type gives "J11T".
			m_JxxT = m_Prefix + "T";

			// The suffix is appended as plain text, so Date gives "J13000", "J13001" and "J13002".
			m_Jxx000 = m_Prefix + "000";
			m_Jxx001 = m_Prefix + "001";
			m_Jxx002 = m_Prefix + "002";

			m_Jxx101 = m_Prefix + "101";
			m_Jxx102 = m_Prefix + "102";

			m_Jxx201 = m_Prefix + "201";

			// The 401 to 405 tables use the same prefix rule, so for example "J11404" holds the
			// hourly totals for a non-Date type.
			m_Jxx401 = m_Prefix + "401";
			m_Jxx402 = m_Prefix + "402";
			m_Jxx403 = m_Prefix + "403";
			m_Jxx404 = m_Prefix + "404";
			m_Jxx405 = m_Prefix + "405";

			// The 901 to 903 names follow the same pattern, for example "J13901" for Date.
			m_Jxx901 = m_Prefix + "901";
			m_Jxx902 = m_Prefix + "902";
			m_Jxx903 = m_Prefix + "903";
		}


	}
}
