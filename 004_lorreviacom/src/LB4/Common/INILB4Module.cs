/*
 * Loads the LB4 module settings file once and shares that one instance through INIInstance, which
 * creates it on first read. The constructor opens the file and reads StartTimeoutSeconds at once.
 * The property setter raises a changed flag only when the value really differs. Save writes only
 * flagged entries, saves the file and then clears the flags.
 */
using lorrevia.com.Bridge.Common;

namespace  lorrevia.com.LB4.Common
{
	/// <summary>
	/// LB4モジュール用INIファイル
	/// </summary>
	public class INILB4Module
	{
		#region シングルインスタンス

		/// <summary>
		/// Stays null until the first read of INIInstance, which then creates and keeps the
		/// instance.
		/// </summary>
		private static INILB4Module s_INIInstance;
		/// <summary>
		/// Mutex name passed to WaitMutex, so only one caller at a time runs the creation step.
		/// </summary>
		private const string c_INIInstanceLock = "lorrevia.com.LB4.Common.INILB4Module.INIInstance";
		/// <summary>
		/// シングルインスタンス
		/// </summary>
		public static INILB4Module INIInstance
		{
			get
			{
				// The outer check skips the lock once the instance exists. The inner check stops
				// two callers that both saw null from each creating an instance.
				if (s_INIInstance == null)
				{
					using (WaitMutex lockobj = new WaitMutex(
											c_INIInstanceLock,
											WaitMutex.MutexRangeCode.Process))
					{
						if (s_INIInstance == null)
						{
							s_INIInstance = new INILB4Module();
						}
					}
				}
				return s_INIInstance;
			}
		}

		#endregion

		#region iniファイル

		/// <summary>
		/// ファイル名
		/// </summary>
		public const string c_FileName = "LB4Module.ini";
		private INIFile m_INIFile;

		#endregion

		#region 項目 StartTimeoutSeconds

		private const string c_StartTimeoutSeconds = "StartTimeoutSeconds";
		private int m_StartTimeoutSeconds;
		/// <summary>
		/// 開始待ち時間(秒)
		/// </summary>
		public int StartTimeoutSeconds
		{
			get
			{
				return m_StartTimeoutSeconds;
			}
			set
			{
				if (m_StartTimeoutSeconds != value)
				{
					m_StartTimeoutSeconds = value;
					m_UpdatedStartTimeoutSeconds = true;
				}
			}
		}
		private bool m_UpdatedStartTimeoutSeconds;

		#endregion
		/// <summary>
		/// INILB4Moduleを作成します。
		/// </summary>
		public INILB4Module()
		{
			m_INIFile = new INIFile(LB4Environments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			// Settings are loaded here, so values are ready as soon as the constructor returns.
			this.doLoad();
		}
		/// <summary>
		/// INIFileからロード
		/// </summary>
		private void doLoad()
		{
			// 600 seconds is handed to GetIntSingleValue as the fallback value for this entry.
			int defaultSeconds = 600;
			m_StartTimeoutSeconds = m_INIFile[c_StartTimeoutSeconds].GetIntSingleValue(defaultSeconds);
			// Loading writes the field directly, not through the setter, and then clears the flag,
			// so a value just read is not written back by the next Save.
			this.doClearUpdate();
		}
		/// <summary>
		/// 変更クリア
		/// </summary>
		private void doClearUpdate()
		{
			m_UpdatedStartTimeoutSeconds = false;
		}
		/// <summary>
		/// 変更された項目を書き込み、保存します。
		/// </summary>
		public void Save()
		{
			// Only a changed value goes into the entry, but the file itself is saved on every
			// call, with SystemCD passed to INIFile.Save.
			if (m_UpdatedStartTimeoutSeconds)
			{
				m_INIFile[c_StartTimeoutSeconds].SetIntSingleValue(m_StartTimeoutSeconds);
			}
			m_INIFile.Save(LB4Environments.SystemCD);

			// Clearing after saving means a second Save with no new changes writes no entry.
			this.doClearUpdate();
		}
	}
}
