/*
 * Holds three timing settings for the store service in static fields read from their own INI file.
 * It uses the same load, flag and save cycle as the central settings. The static constructor loads
 * the values and writes the file if it is missing. Setters flag changed values, and Save writes
 * only flagged keys before clearing the flags.
 */
using System.ServiceProcess;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
	public class INIStoreSRV
	{
		/// <summary>
		/// A separate file from the central settings, kept in the same folder that BRGEnvironments
		/// reports.
		/// </summary>
		private const string c_FileName = "BRGStoreSRV.ini";
		private static INIFile s_INIFile;

		private const string c_ServiceStartWaitSeconds = "ServiceStartWaitSeconds";
		static private int s_ServiceStartWaitSeconds;
		static private bool s_UpdatedServiceStartWaitSeconds = false;

		private const string c_MemoStoreRemoveIntervalSeconds = "MemoStoreRemoveIntervalSeconds";
		static private int s_MemoStoreRemoveIntervalSeconds;
		static private bool s_UpdatedMemoStoreRemoveIntervalSeconds = false;

		private const string c_ConsoleMessageRemoveIntervalDays = "ConsoleMessageRemoveIntervalDays";
		static private int s_ConsoleMessageRemoveIntervalDays;
		static private bool s_UpdatedConsoleMessageRemoveIntervalDays = false;

		public static INIFile INIFile
		{
			get { return s_INIFile; }
		}
		/// <summary>
		/// Runs on the first access to any static member. If the file does not exist yet, it is
		/// written right after the load.
		/// </summary>
		static INIStoreSRV()
		{
			Reload(); 
			if(! s_INIFile.INIAttribute.Exists)
			{
				Save(); 
			}
		}
		public static void Reload()
		{
			BRGEnvironments tempBRGEnvironments = new BRGEnvironments(BRGEnvironments.BridgeSystemCD);
			// A new INIFile replaces the old one, so earlier references from the INIFile property
			// keep the previous instance.
			s_INIFile = new INIFile(tempBRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			doLoad(); 
		}
		public static void Refresh()
		{
			// The three keys are reread only when INIFile.Refresh returns true.
			if(! s_INIFile.Refresh())
			{
				return;
			}
			doLoad(); 
		}
		private static void doLoad()
		{
			// The literal arguments 30, 60 and 100 are passed for the three keys, in the order the
			// keys are declared.
			s_ServiceStartWaitSeconds = s_INIFile[c_ServiceStartWaitSeconds].GetIntSingleValue(30);
			s_MemoStoreRemoveIntervalSeconds = s_INIFile[c_MemoStoreRemoveIntervalSeconds].GetIntSingleValue(60);
			s_ConsoleMessageRemoveIntervalDays = s_INIFile[c_ConsoleMessageRemoveIntervalDays].GetIntSingleValue(100);
		}
		public static void Save()
		{
			if(s_UpdatedServiceStartWaitSeconds)
			{
				s_INIFile[c_ServiceStartWaitSeconds].SetIntSingleValue(s_ServiceStartWaitSeconds);
			}
			if(s_UpdatedMemoStoreRemoveIntervalSeconds)
			{
				s_INIFile[c_MemoStoreRemoveIntervalSeconds].SetIntSingleValue(s_MemoStoreRemoveIntervalSeconds);
			}
			if(s_UpdatedConsoleMessageRemoveIntervalDays)
			{
				s_INIFile[c_ConsoleMessageRemoveIntervalDays].SetIntSingleValue(s_ConsoleMessageRemoveIntervalDays);
			}
			// The file is written even when no flag is set. The flags below are cleared only after
			// the write returns, so a save that throws keeps them set.
			s_INIFile.Save(BRGEnvironments.BridgeSystemCD);
			
            s_UpdatedServiceStartWaitSeconds = false;
			s_UpdatedMemoStoreRemoveIntervalSeconds = false;
			s_UpdatedConsoleMessageRemoveIntervalDays = false;
		}

        /// <summary>ウェブ開始後1回目の各種処理開始までの待機時間を取得または設定します。</summary>
        public static int ServiceStartWaitSeconds
		{
			get{return s_ServiceStartWaitSeconds;}
			set
			{
				// An unchanged value does not raise the flag, so Save leaves that key as the
				// INIFile holds it.
				if(s_ServiceStartWaitSeconds != value)
				{
					s_ServiceStartWaitSeconds = value;
					s_UpdatedServiceStartWaitSeconds = true;
				}
			}
		}
		/// <summary>データの寿命を過ぎたメモを削除する処理を行う待機時間を取得または設定します。</summary>
		public static int MemoStoreRemoveIntervalSeconds
		{
			get{return s_MemoStoreRemoveIntervalSeconds;}
			set
			{
				if(s_MemoStoreRemoveIntervalSeconds != value)
				{
					s_MemoStoreRemoveIntervalSeconds = value;
					s_UpdatedMemoStoreRemoveIntervalSeconds = true;
				}
			}
		}
		/// <summary>コンソールメッセージを削除するまでの日数を取得または設定します。</summary>
		public static int ConsoleMessageRemoveIntervalDays
		{
			get{return s_ConsoleMessageRemoveIntervalDays;}
			set
			{
				if(s_ConsoleMessageRemoveIntervalDays != value)
				{
					s_ConsoleMessageRemoveIntervalDays = value;
					s_UpdatedConsoleMessageRemoveIntervalDays = true;
				}
			}
		}
	}
}
