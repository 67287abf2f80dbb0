/*
 * Binds the in-memory INI data of INIBase to a file on disk. Construction picks a path, preferring
 * a copy prefixed with the machine name, and loads it through LoadINIRecordStrings. Refresh
 * compares the cached existence, size and write time with the disk and reloads when they differ,
 * and the save methods write the lines from SaveINIRecordStrings. Before Save, SaveAs or Delete
 * touch an existing file, Backup copies it into a Backup folder beside it and keeps at most
 * MaxBackupCount copies. The lock inherited from INIBase, named after the file name, guards
 * loading, saving and reloading.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace lorrevia.com.Bridge.Common
{
	public class INIFile : INIBase
	{
		/// <summary>
		/// Path, existence, size and last update time of the file as last loaded or saved;
		/// SameFileCheck compares against it.
		/// </summary>
		private INIAttribute m_INIAttribute;
		/// <summary>
		/// ファイルが無いときの動作
		/// true:例外 false:空ファイルとして処理(初期状態値：true)
		/// </summary>
		private bool m_ThrowFileNotFoundException;

		private const string c_ClassName = "INIFile";
		public INIAttribute INIAttribute
		{
			get { return m_INIAttribute; }
		}
		public string INIFilePath
		{
			get { return m_INIAttribute.FilePath; }
		}
		public string INIFileName
		{
			get { return m_INIAttribute.FileName; }
		}
		public bool ThrowFileNotFoundException
		{
			get { return m_ThrowFileNotFoundException; }
			set { m_ThrowFileNotFoundException = value; }
		}
		/// <summary>
		/// バックアップ数(初期状態：10)
		/// </summary>
		private int m_MaxBackupCount = 10;

		/// <summary>
		/// With no flag, both the file-not-found and keyword-not-found behaviours are true. In the
		/// constructors taking a single flag, that one flag sets both.
		/// </summary>
		public INIFile(string inFileName)
			: base(c_ClassName, inFileName, true)
		{
			Load(AppDomain.CurrentDomain.BaseDirectory, inFileName, true);
		}
		public INIFile(string inFileName, bool inThrowNotFoundException)
			: base(c_ClassName, inFileName, inThrowNotFoundException)
		{
			Load(AppDomain.CurrentDomain.BaseDirectory, inFileName, inThrowNotFoundException);
		}
		public INIFile(string inFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
			: base(c_ClassName, inFileName, inThrowKeywordNotFoundException)
		{
			Load(AppDomain.CurrentDomain.BaseDirectory, inFileName, inThrowFileNotFoundException);
		}
		public INIFile(string inFolderPath, string inFileName)
			: base(c_ClassName, inFileName, true)
		{
			Load(inFolderPath, inFileName, true);
		}
		public INIFile(string inFolderPath, string inFileName, bool inThrowNotFoundException)
			: base(c_ClassName, inFileName, inThrowNotFoundException)
		{
			Load(inFolderPath, inFileName, inThrowNotFoundException);
		}
		public INIFile(string inFolderPath, string inFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
			: base(c_ClassName, inFileName, inThrowKeywordNotFoundException)
		{
			Load(inFolderPath, inFileName, inThrowFileNotFoundException);
		}
		public INIFile(BRGEnvironments inBRGEnvironments, string inFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
			: base(c_ClassName, inFileName, inThrowKeywordNotFoundException)//throw Keyword
		{
			Load(inBRGEnvironments.INIFileFolderPath, inFileName, inThrowFileNotFoundException);
		}
		/// <summary>
		/// The file name is checked before the lock is taken. The lock name already uses this name,
		/// set by the base constructor.
		/// </summary>
		private void Load(string inFolderPath, string inFileName, bool inThrowFileNotFoundException)
		{
			if (CheckMethod.CheckFileName_InvalidChar(inFileName) == false)
				throw new UserException("Invalid FileName:" + inFileName);
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				m_ThrowFileNotFoundException = inThrowFileNotFoundException;
				m_INIAttribute = GetINIAttribute(inFolderPath, inFileName);
				doLoad();
			}
		}
		/// <summary>
		/// ハードウェアボンディング使用時のINIAttribute
		/// </summary>
		private INIAttribute GetINIAttribute(string inFolderPath, string inFileName)
		{
			// A file named MachineName_fileName in the same folder wins when it exists. The choice
			// is made only here, so Refresh and Reload keep using the path picked at load.
			string strMachinePrefix = Environment.MachineName + "_" + inFileName;
			INIAttribute iattr = new INIAttribute(inFolderPath, strMachinePrefix);
			if (iattr.Exists == true)
				return iattr;
			return new INIAttribute(inFolderPath, inFileName);
		}
		private void doLoad()
		{
			string[] inINIRecordStrings;
			// A missing file either throws or loads as no lines, leaving both lists empty.
			if (m_INIAttribute.Exists == true)
			{
				inINIRecordStrings = doReadINIFile();
			}
			else
			{
				if (m_ThrowFileNotFoundException == true)
				{
					throw new UserException("INIFile Not Found!" + Environment.NewLine + m_INIAttribute.FilePath);
				}
				else
				{
					inINIRecordStrings = new string[0];
				}
			}
			LoadINIRecordStrings(inINIRecordStrings);
		}
		private string[] doReadINIFile()
		{
			List<string> recordStrings = new List<string>();
			using (TextReader mainTR = new TextReader(m_INIAttribute.FilePath, FileShare.Read, TextEncode.Shift_JIS))
			{
				while (mainTR.Read())
				{
					recordStrings.Add(mainTR.Line);
				}
			}
			return recordStrings.ToArray();
		}
		/// <summary>
		/// ファイル再読み込み
		/// </summary>
		public void Reload()
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				doLoad();
			}
		}
		/// <summary>
		/// INIAttribute情報確認
		/// </summary>
		/// <returns>trueの場合、ファイルが再読み込みされた</returns>
		public bool Refresh()
		{
			// The first comparison runs without the lock, so an unchanged file costs no locking.
			// It repeats under the lock because another thread may have reloaded in the meantime.
			INIAttribute newINIAttribute = new INIAttribute(m_INIAttribute.FilePath);//FilePath、FileSize、FileLastUpdateTimeUTC
			if (SameFileCheck(newINIAttribute) == true)
				return false;
			//ファイルが変更された可能性がある
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				newINIAttribute = new INIAttribute(m_INIAttribute.FilePath);//FilePath、FileSize、FileLastUpdateTimeUTC
				//ロックを取得して再チェック
				if (SameFileCheck(newINIAttribute) == true)
				{
					m_INIAttribute = newINIAttribute;
					return false;
				}
				//ファイルは変わっているので作り直す
				m_INIAttribute = newINIAttribute;
				// doLoad re-reads the same path and rebuilds both lists, discarding unsaved
				// changes held in memory.
				doLoad();
				return true;
			}
		}
		/// <summary>
		/// ファイルの変更を調べる
		/// </summary>
		/// <param name="inINIAttribute">調査対象のINIAttribute</param>
		private bool SameFileCheck(INIAttribute inINIAttribute)
		{
			//FilePathチェック(ファイルを読み込んだパス名と保存するパス名が異なるM310_INI_API_TEST.cs対策)
			if (string.Compare(m_INIAttribute.FilePath, inINIAttribute.FilePath, true) != 0)//大文字小文字を無視する
				return false;

			//Exists
			if (m_INIAttribute.Exists == true)
			{
				// Reports a change when the paths differ ignoring case, when the file appeared or
				// vanished, or when size or last update time differ. A file missing both before
				// and now counts as unchanged.
				if (inINIAttribute.Exists == false)
					return false;
			}
			else
			{
				if (inINIAttribute.Exists == true)
					return false;
				else
					return true;//初めからファイルが無ければ変更なし
			}
			//FileSize
			if (m_INIAttribute.FileSize != inINIAttribute.FileSize)
				return false;

			//FileLastUpdateTimeUTC
			if (m_INIAttribute.FileLastUpdateTimeUTC != inINIAttribute.FileLastUpdateTimeUTC)
				return false;
			return true;
		}

		/// <summary>
		/// INIファイル削除
		/// </summary>
		/// <returns>見つからなければfalse</returns>
		public bool Delete()
		{
			// The file is backed up before deletion, so unless MaxBackupCount is 0 its last state
			// remains in Backup. Returns false when the file is absent.
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				Backup(m_INIAttribute.FilePath);

				FileInfo fi = new FileInfo(m_INIAttribute.FilePath);
				if (fi.Exists == false)
					return false;
				fi.Delete();
				return true;
			}
		}
		/// <summary>
		/// 新規ファイルとして指定したPathにINIベースデータを保存する
		/// </summary>
		/// <param name="inSystemCD">システムコード</param>
		public void SaveAsNewFile(string inSystemCD)
		{
			SaveAsNewFile(inSystemCD, m_INIAttribute.FilePath);
		}
		/// <summary>
		/// 新規ファイルとして指定したPathにINIベースデータを保存する
		/// </summary>
		/// <param name="inSystemCD">システムコード</param>
		/// <param name="inSaveFilePath">保存ファイルパス</param>
		public void SaveAsNewFile(string inSystemCD, string inSaveFilePath)
		{
			// Unlike doSave, this takes no backup and holds the lock only while the lines are
			// built. It leaves m_INIAttribute and the data name unchanged, so Refresh keeps
			// watching the loaded file. The fresh head stamp still stays in memory.
			string[] outINIRecordStrings = SaveINIRecordStrings(inSystemCD);
			using (TextWriter mainTW = new TextWriter(inSaveFilePath, FileShare.Read, FileMode.CreateNew, Encoding.UTF8))
			{
				foreach (string mainString in outINIRecordStrings)
				{
					mainTW.Write(mainString);
				}
			}
		}
		/// <summary>
		/// Pathにデータを保存する
		/// </summary>
		/// <param name="inSystemCD">システムコード</param>
		public void Save(string inSystemCD)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				doSave(inSystemCD, m_INIAttribute.FilePath);
			}
		}
		/// <summary>
		/// Pathに指定したPathにデータを保存しINIデータ名を更新する
		/// </summary>
		/// <param name="inSystemCD">システムコード</param>
		/// <param name="inSaveFilePath">保存ファイルパス</param>
		public void SaveAs(string inSystemCD, string inSaveFilePath)
		{
			using (new WaitMutex(MutexString, c_MutexSleepIntervalMilliSeconds))
			{
				// The data name changes while the lock taken under the old name is held. Later
				// calls lock under the new file name, so instances still using the old name no
				// longer share a lock with this one.
				INIDataName = Path.GetFileName(inSaveFilePath);
				doSave(inSystemCD, inSaveFilePath);
			}
		}
		private void doSave(string inSystemCD, string inSaveFilePath)
		{
			string[] outINIRecordStrings = SaveINIRecordStrings(inSystemCD);//保存が失敗しても bak 編集だけは先に行う
			// The backup copies the target as it was before this write; nothing is copied when the
			// target does not yet exist.
			Backup(inSaveFilePath);
			using (TextWriter mainTW = new TextWriter(inSaveFilePath, FileShare.Read, FileMode.Create, Encoding.UTF8))
			{
				foreach (string mainString in outINIRecordStrings)
				{
					mainTW.Write(mainString);
				}
			}
			//保存ファイルの情報を更新する
			m_INIAttribute = new INIAttribute(inSaveFilePath);
		}

		/// <summary>
		/// バックアップに関する指定を行う(初期状態：10)
		/// 0:バックアップしない。0以上、1000以下で指定
		/// </summary>
		public int MaxBackupCount
		{
			get { return m_MaxBackupCount; }
			set
			{
				if (value < 0) throw new UserException("MaxBackupCount is invalid(Minimum Count=0)");
				if (value > 1000) throw new UserException("MaxBackupCount is over(Maximum Count=1000)");
				m_MaxBackupCount = value;
			}
		}
		/// <summary>
		/// INIファイルのバックアップ作成
		/// </summary>
		/// <param name="inSaveFilePath">対象INIファイルパス</param>
		private void Backup(string inSaveFilePath)
		{
			// Nothing is copied when backups are off or the target file does not exist.
			if (m_MaxBackupCount == 0)
				return;

			//対象INIFilePath
			FileInfo mainFileInfo = new FileInfo(inSaveFilePath);
			if (mainFileInfo.Exists == false)
				return;
			//バックアップDirectoryPath
			DirectoryInfo backupFolder = new DirectoryInfo(Path.Combine(mainFileInfo.Directory.FullName, "Backup"));
			if (backupFolder.Exists == false)
				backupFolder.Create();
			//バックアップフォルダ中身チェック
			FileInfo[] backupFileInfo = backupFolder.GetFiles();
			//ファイル名部分取得
			string strTargetName = mainFileInfo.Name.ToLower();
			// Counts as backups only files named like the target, ignoring case, plus a
			// three-character suffix accepted by CheckMethod.IsSuji.
			List<FileInfo> checkList = new List<FileInfo>();
			foreach (FileInfo backupInfo in backupFileInfo)
			{
				if (backupInfo.Name.Length == strTargetName.Length + 3)
				{
					if (backupInfo.Name.ToLower().StartsWith(strTargetName) == true
						&& CheckMethod.IsSuji(backupInfo.Name.Substring(strTargetName.Length)) == true)
					{
						checkList.Add(backupInfo);
					}
				}
			}

			// 新しいバックアップファイルから降順でソート
			checkList.Sort(FileControl.FileCompareDescending);
			// With fewer than MaxBackupCount backups a new one is simply added; otherwise Backup2
			// first removes the oldest.
			if (checkList.Count < m_MaxBackupCount)
			{
				Backup1(mainFileInfo, backupFolder, checkList);
			}
			else
			{
				Backup2(mainFileInfo, backupFolder, checkList);
			}
		}
		/// <summary>
		/// 新規バックアップ作成
		/// </summary>
		/// <param name="fi1">対象INIファイル情報</param>
		/// <param name="inBackupFolder">バックアップフォルダ情報</param>
		/// <param name="fi2List">バックアップ済みファイルリスト</param>
		private void Backup1(FileInfo fi1, DirectoryInfo inBackupFolder, List<FileInfo> fi2List)
		{
			string destBackupFilePath = Path.Combine(inBackupFolder.FullName, fi1.Name);
			// Uses the lowest suffix from 000 to 998 not yet taken, so numbers are reused and do
			// not show age. With 000, 001 and 003 present, the copy ends in 002. If every number
			// is taken, no copy is made.
			for (int loop = 0; loop < 999; loop++)
			{
				if (CheckBackupNumber(loop, fi2List) == true)
				{
					fi1.CopyTo(destBackupFilePath + loop.ToString("000"));
					break;
				}
			}
		}
		/// <summary>
		/// 使用済みチェック
		/// </summary>
		/// <param name="inSEQ">バックアップ番号</param>
		/// <param name="fi2List">バックアップ済みファイルリスト</param>
		/// <returns>使用済みチェック(trueの時は未使用)</returns>
		private bool CheckBackupNumber(int inSEQ, List<FileInfo> fi2List)
		{
			foreach (FileInfo fi in fi2List)
			{
				// The last three characters of each listed backup name are parsed as its number.
				int tmpSEQ = int.Parse(fi.Name.Substring(fi.Name.Length - 3, 3));
				if (inSEQ == tmpSEQ)
					return false;
			}
			return true;
		}
		/// <summary>
		/// 最古バックアップ削除⇒新規バックアップ作成
		/// </summary>
		/// <param name="fi1">対象INIファイル情報</param>
		/// <param name="inBackupFolder">バックアップフォルダ情報</param>
		/// <param name="fi2List">バックアップ済みファイルリスト</param>
		private void Backup2(FileInfo fi1, DirectoryInfo inBackupFolder, List<FileInfo> fi2List)
		{
			// The list is newest first, so repeatedly deleting the entry at index MaxBackupCount-1
			// leaves the MaxBackupCount-1 newest, and Backup1 then adds one. With a limit of 10
			// and 12 backups, the loop runs for 9 to 11, deletes three and leaves nine.
			int count = fi2List.Count;
			for (int loop = m_MaxBackupCount - 1; loop < count; loop++)
			{
				fi2List[m_MaxBackupCount - 1].Delete();
				fi2List.Remove(fi2List[m_MaxBackupCount - 1]);
			}
			Backup1(fi1, inBackupFolder, fi2List);
		}
	}
}
