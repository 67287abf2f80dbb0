/*
 * Keeps one process-wide copy of the remove-file settings, which are an hour interval and a list
 * of INIRemoveFile entries read from UCSConditionSRV_RemoveFile.ini. The first INIInstance get
 * builds the object under a named mutex. If that file does not exist yet, the getter seeds the
 * values from INIConditionSRV's file and saves them at once. Property setters mark fields dirty,
 * and Save writes only the dirty keys and then clears the marks. Reload or a successful Refresh
 * rereads everything, which drops any unsaved edits.
 */
using lorrevia.com.Bridge.Common;
using System.Collections.Generic;
using System.Linq;

namespace lorrevia.com.UCS.Common
{
    public class INIConditionSRV_RemoveFile
	{
		private static INIConditionSRV_RemoveFile s_INIConditionSRV_RemoveFile;
		public static INIConditionSRV_RemoveFile INIInstance
		{
			get
			{
				// Double-checked creation. The outer test skips the mutex once the instance
				// exists, and the inner test stops a thread that waited on the mutex from building
				// a second instance.
				if (s_INIConditionSRV_RemoveFile == default(INIConditionSRV_RemoveFile))
				{
					using (new WaitMutex("lorrevia.com.UCS.Common.INIConditionSRV_RemoveFile", WaitMutex.MutexRangeCode.Process))
					{
						if (s_INIConditionSRV_RemoveFile == default(INIConditionSRV_RemoveFile))
						{
							s_INIConditionSRV_RemoveFile = new INIConditionSRV_RemoveFile();
						}
					}
					// This runs only on the first pass through the getter. By this point the field
					// is set, so the INIInstance calls inside CopyFromINIConditionSRV return this
					// same object instead of recursing.
					if (s_INIConditionSRV_RemoveFile.INIFile.INIAttribute.Exists == false)
					{
						s_INIConditionSRV_RemoveFile.CopyFromINIConditionSRV(INIConditionSRV.INIInstance.INIFile);
						s_INIConditionSRV_RemoveFile.Save();
					}
				}
				return s_INIConditionSRV_RemoveFile;

			}
		}

		public void CopyFromINIConditionSRV(INIFile inINIFile)
		{
			// Writes go through INIInstance properties rather than fields, so the dirty marks are
			// set for Save. The interval setter marks only a real change. If the source also
			// yields 1, the value loaded when the file was absent, the interval key is not
			// written.
			INIInstance.OtherFileIntervalHours = inINIFile[c_OtherFileIntervalHours].GetIntSingleValue(1);

			List<INIRemoveFile> tSINIRemoveFileList = new List<INIRemoveFile>();
			// Each string in the source's OtherFiles params becomes one INIRemoveFile, kept in the
			// same order.
			foreach (string tOtherFile in inINIFile[c_OtherFiles].Params)
			{
				tSINIRemoveFileList.Add(new INIRemoveFile(tOtherFile));
			}
			INIInstance.OtherFiles = tSINIRemoveFileList.ToArray();

		}

		public const string c_FileName = "UCSConditionSRV_RemoveFile.ini";
		private INIFile m_INIFile;
		public INIFile INIFile { get { return m_INIFile; } }
		private const string c_OtherFileIntervalHours = "OtherFileIntervalHours";
		private int m_OtherFileIntervalHours;
		private bool m_UpdatedOtherFileIntervalHours;
		private const string c_OtherFiles = "OtherFiles";
		private INIRemoveFile[] m_OtherFiles;
		private bool m_UpdatedOtherFiles;

		//////////////////////////////////////////
		// ini files
		//
		public int OtherFileIntervalHours { get { return m_OtherFileIntervalHours; } set { if (m_OtherFileIntervalHours != value) { this.m_OtherFileIntervalHours = value; this.m_UpdatedOtherFileIntervalHours = true; } } }
		/// <summary>
		/// Unlike the interval, any assignment marks the list dirty, even one that passes the same
		/// array.
		/// </summary>
		public INIRemoveFile[] OtherFiles { get { return m_OtherFiles; } set { this.m_OtherFiles = value; this.m_UpdatedOtherFiles = true; } }

		private INIConditionSRV_RemoveFile()
		{
			m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		}
		public void Reload()
		{
			m_INIFile = new INIFile(INISystem.INIFileFolderPath, c_FileName, false, false);
			doLoad();
		}
		public bool Refresh()
		{
			if (!(m_INIFile.Refresh())) { return false; }
			doLoad();

			return true;
		}

		/// <summary>
		/// Fields are assigned directly rather than through the setters, and the flags are then
		/// cleared, so a load never leaves anything pending for Save.
		/// </summary>
		private void doLoad()
		{
			m_OtherFileIntervalHours = m_INIFile[c_OtherFileIntervalHours].GetIntSingleValue(1);

			List<INIRemoveFile> tSINIRemoveFileList = new List<INIRemoveFile>();
			foreach (string tOtherFile in m_INIFile[c_OtherFiles].Params)
			{
				tSINIRemoveFileList.Add(new INIRemoveFile(tOtherFile));
			}
			m_OtherFiles = tSINIRemoveFileList.ToArray();

			doClearUpdate();
		}

		private void doClearUpdate()
		{
			this.m_UpdatedOtherFileIntervalHours = false;
			this.m_UpdatedOtherFiles = false;
		}
		public void Save()
		{
			if (m_UpdatedOtherFileIntervalHours) m_INIFile[c_OtherFileIntervalHours].SetIntSingleValue(this.m_OtherFileIntervalHours);

			if (m_UpdatedOtherFiles)
			{
				List<string> tOtherFiles = new List<string>();
				foreach (var tOtherFile in m_OtherFiles)
				{
					tOtherFiles.Add(tOtherFile.CSVString);
				}
				m_INIFile[c_OtherFiles].Params = tOtherFiles.ToArray();
			}

			m_INIFile.Save(UCSEnvironments.SystemCD);
			doClearUpdate();
		}
	}
}
