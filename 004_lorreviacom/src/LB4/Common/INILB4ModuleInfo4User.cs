/*
 * Holds the settings that describe a runnable module and reads them from and writes them to an INI
 * file. The parameterless constructor gives defaults with no backing file, so NewFile is true. The
 * FileInfo constructors open the INI file and call Load, which reads each key in turn and
 * validates it, throwing UserException through ThrowError or directly on bad values. Load reads
 * ModuleFolderPath before ModuleRelativePath because the relative path is checked against that
 * folder. Save writes every field back to the current INI file, and SaveAs first switches to a new
 * file and then saves.
 */
using System;
using System.IO;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	public class INILB4ModuleInfo4User
	{
		private FileInfo m_ModuleInfoFileInfo;
		private INIFile m_INIFile;

		protected INIFile INIFile { get { return m_INIFile; } }
		/// <summary>
		/// Null while there is no backing INI file; FileName below follows the same rule.
		/// </summary>
		public string FilePath
		{
			get
			{
				if (NewFile == true) return null;
				return m_INIFile.INIFilePath;
			}
		}
		public string FileName
		{
			get
			{
				if (NewFile == true) return null;
				return m_INIFile.INIFileName;
			}
		}
		/// <summary>
		/// True for an object built without a file, until SaveAs attaches one.
		/// </summary>
		public bool NewFile
		{
			get
			{
				if (m_INIFile == null) return true;
				return false;
			}
		}

		/// <summary>
		/// Used as the ModuleFolderPath value when the INI file has no such key.
		/// </summary>
		protected string DefaultModuleFolderPath { get; set; }        
		public string ModuleFolderPath { get { return m_ModuleFolderPath; } set { m_ModuleFolderPath = value; } }
		private const string c_ModuleFolderPath = "ModuleFolderPath";
		private string m_ModuleFolderPath;

		public string ModuleRelativePath { get { return m_ModuleRelativePath; } set { m_ModuleRelativePath = value; } }
		private const string c_ModuleRelativePath = "ModuleRelativePath";
		private string m_ModuleRelativePath;

		/// <summary>
		/// Derived lazily from OwnerCD through Code_OwnerCD.GetID and cached; setting OwnerCD
		/// clears the cache, so the next read derives it again.
		/// </summary>
		public string OwnerID
		{
			get
			{
				if (m_OwnerID == null)
				{
					m_OwnerID = Code_OwnerCD.GetID(OwnerCD);
				}

				return m_OwnerID;
			}
		}
		private string m_OwnerID;
		public string OwnerCD
		{
			get { return m_OwnerCD; }
			set
			{
				m_OwnerCD = value;
				m_OwnerID = null;
			}
		}
		private const string c_OwnerCD = "OwnerCD";
		private string m_OwnerCD;
		
		public string ModuleCD { get { return m_ModuleCD; } set { m_ModuleCD = value; } }
		private const string c_ModuleCD = "ModuleCD";
		private string m_ModuleCD;

		public UTCDateTime StartTime { get { return m_StartTime; } set { m_StartTime = value; } }
		private const string c_StartTime = "StartTime";
		private UTCDateTime m_StartTime;

		public string Arguments { get { return m_Arguments; } set { m_Arguments = value; } }
		private const string c_Arguments = "Arguments";
		private string m_Arguments;

		public string EnvironmentVariables { get { return m_EnvironmentVariables; } set { m_EnvironmentVariables = value; } }
		protected const string c_EnvironmentVariables = "EnvironmentVariables";
		private string m_EnvironmentVariables;

		public string AcceptReturnCDs { get { return m_AcceptReturnCDs; } set { m_AcceptReturnCDs = value; } }
		protected const string c_AcceptReturnCDs = "AcceptReturnCDs";
		private string m_AcceptReturnCDs;

		public string CompleteExpression { get { return m_CompleteExpression; } set { m_CompleteExpression = value; } }
		private const string c_CompleteExpression = "CompleteExpression";
		private string m_CompleteExpression;

		public string AbortExpression { get { return m_AbortExpression; } set { m_AbortExpression = value; } }
		private const string c_AbortExpression = "AbortExpression";
		private string m_AbortExpression;

		public bool CheckStandardErrorOutput { get { return m_CheckStandardErrorOutput; } set { m_CheckStandardErrorOutput = value; } }
		private const string c_CheckStandardErrorOutput = "CheckStandardErrorOutput";
		private bool m_CheckStandardErrorOutput;

		public string ModuleDescription { get { return m_ModuleDescription; } set { m_ModuleDescription = value; } }
		private const string c_ModuleDescription = "ModuleDescription";
		private string m_ModuleDescription;

		public string VersionDescription { get { return m_VersionDescription; } set { m_VersionDescription = value; } }
		private const string c_VersionDescription = "VersionDescription";
		private string m_VersionDescription;

		public INILB4ModuleInfo4User()
		{
			DefaultModuleFolderPath = string.Empty;

			m_ModuleInfoFileInfo = null;
			m_INIFile = null;

			m_ModuleFolderPath = string.Empty;
			m_ModuleRelativePath = string.Empty;

			m_OwnerCD = string.Empty;
			m_ModuleCD = string.Empty;
			m_StartTime = null;
			m_Arguments = string.Empty;
			m_EnvironmentVariables = string.Empty;

			// This default only applies to objects built without a file. Load reads a missing key
			// as an empty string, not "0".
			m_AcceptReturnCDs = "0";

			m_CompleteExpression = string.Empty;
			m_AbortExpression = string.Empty;

			m_CheckStandardErrorOutput = true;

			m_ModuleDescription = string.Empty;
			m_VersionDescription = string.Empty;
		}
		public INILB4ModuleInfo4User(FileInfo inModuleInfoFileInfo) : this(inModuleInfoFileInfo, string.Empty)
		{
		}
		public INILB4ModuleInfo4User(FileInfo inModuleInfoFileInfo, string inDefaultModuleFolderPath)
		{
			// A null default folder is treated as empty.
			if (inDefaultModuleFolderPath == null)
			{
				DefaultModuleFolderPath = string.Empty;
			}
			else
			{
				DefaultModuleFolderPath = inDefaultModuleFolderPath;
			}
	
			m_ModuleInfoFileInfo = inModuleInfoFileInfo;

			// Load runs from the constructor, so an override of Load in a subclass runs before
			// that subclass's constructor body.
			m_INIFile = new INIFile(m_ModuleInfoFileInfo.Directory.FullName, m_ModuleInfoFileInfo.Name, false, false);

			Load();
		}
		protected virtual void Load()
		{
			doGetModuleFolderPath();
			doGetModuleRelativePath();
			doGetStartTime();
			doGetOwnerCD();
			doGetModuleCD();
			doGetArguments();

			// These four values are stored as read, without validation.
			m_EnvironmentVariables = m_INIFile[c_EnvironmentVariables].GetStringSingleValue(string.Empty);

			m_AcceptReturnCDs = m_INIFile[c_AcceptReturnCDs].GetStringSingleValue(string.Empty);

			m_CompleteExpression = m_INIFile[c_CompleteExpression].GetStringSingleValue(string.Empty);
			m_AbortExpression = m_INIFile[c_AbortExpression].GetStringSingleValue(string.Empty);

			m_CheckStandardErrorOutput = GetBool(c_CheckStandardErrorOutput, true);

			doGetModuleDescription();
			doGetVersionDescription();
		}

		/// <summary>
		/// Both overloads throw UserException with text such as "Invalid StartTime [FormatError]";
		/// the one-argument form uses "ValueError" as the reason.
		/// </summary>
		protected void ThrowError(string inFieldName)
		{
			throw new UserException(string.Format("Invalid {0} [ValueError]", inFieldName));
		}
		protected void ThrowError(string inFieldName, string inReason)
		{
			throw new UserException(string.Format("Invalid {0} [{1}]", inFieldName, inReason));
		}
		/// <summary>
		/// An empty path is accepted only when the INI file does not exist on disk; otherwise Load
		/// fails. A non-empty path must pass FileControl.CheckFolderPath and must name an existing
		/// directory.
		/// </summary>
		protected virtual void doGetModuleFolderPath()
		{
			m_ModuleFolderPath = m_INIFile[c_ModuleFolderPath].GetStringSingleValue(DefaultModuleFolderPath);

			if (string.IsNullOrEmpty(m_ModuleFolderPath))
			{
				if (m_INIFile.INIAttribute.Exists == true)
				{
					throw new UserException("Empty ModuleFolderPath");
				}
				return;
			}

			DirectoryInfo CheckDirectoryInfo;
			CheckPathResultCode Result = FileControl.CheckFolderPath(m_ModuleFolderPath, out CheckDirectoryInfo);
			if (Result != CheckPathResultCode.OK)
			{
				ThrowError(c_ModuleFolderPath, Result.ToString());
			}
			if (CheckDirectoryInfo.Exists == false)
			{
				ThrowError(c_ModuleFolderPath, "Not Found");
			}
		}
		/// <summary>
		/// The path is combined with ModuleFolderPath, so this must run after
		/// doGetModuleFolderPath. The same empty-value rule applies, and the combined path must
		/// pass FileControl.CheckFilePath and name an existing file.
		/// </summary>
		private void doGetModuleRelativePath()
		{
			m_ModuleRelativePath = m_INIFile[c_ModuleRelativePath].GetStringSingleValue(string.Empty);

			if (string.IsNullOrEmpty(m_ModuleRelativePath))
			{
				if (m_INIFile.INIAttribute.Exists == true)
				{
					ThrowError(c_ModuleRelativePath, "Empty");
				}
				return;
			}

			FileInfo CheckFileInfo;
			CheckPathResultCode Result = FileControl.CheckFilePath(Path.Combine(ModuleFolderPath, m_ModuleRelativePath), out CheckFileInfo);
			if (Result != CheckPathResultCode.OK)
			{
				ThrowError(c_ModuleRelativePath, Result.ToString());
			}
			if (CheckFileInfo.Exists == false)
			{
				ThrowError(c_ModuleRelativePath, "Not Found");
			}
		}
		/// <summary>
		/// An empty value means no start time (null). Any other value must be exactly 14
		/// characters, must parse through UTCDateTime.TryParse, and must not lie before the current
		/// time.
		/// </summary>
		private void doGetStartTime()
		{
			string WorkString;

			WorkString = m_INIFile[c_StartTime].GetStringSingleValue(string.Empty);
			if (string.IsNullOrEmpty(WorkString))
			{
				m_StartTime = null;
				return;
			}

			if (WorkString.Length != 14)
			{
				ThrowError(c_StartTime, "FormatError");
			}

			if (UTCDateTime.TryParse(WorkString, true, out m_StartTime) == false)
			{
				ThrowError(c_StartTime, "FormatError");
			}

			if (m_StartTime.DateTime < UTCDateTime.NowDateTime.DateTime)
			{
				ThrowError(c_StartTime, "in Past");
			}
		}
		/// <summary>
		/// An empty owner code is allowed. Otherwise Code_OwnerCD.Check_All validates it and writes
		/// the value it outputs back into m_OwnerCD.
		/// </summary>
		private void doGetOwnerCD()
		{
			m_OwnerCD = m_INIFile[c_OwnerCD].GetStringSingleValue(string.Empty);

			if (string.IsNullOrEmpty(m_OwnerCD)) return;

			Code_OwnerCD.CheckResultCode Result;
			Result = Code_OwnerCD.Check_All(m_OwnerCD, out m_OwnerCD);
			if (Result != Code_OwnerCD.CheckResultCode.OK)
			{
				ThrowError(c_OwnerCD, Result.ToString());
			}
		}
		private void doGetModuleCD()
		{
			m_ModuleCD = m_INIFile[c_ModuleCD].GetStringSingleValue(string.Empty);

			if (string.IsNullOrEmpty(m_ModuleCD)) return;

			Code_LB4ModuleCD.CheckResultCode Result;
			Result = Code_LB4ModuleCD.Check(m_ModuleCD, out m_ModuleCD);
			if (Result != Code_LB4ModuleCD.CheckResultCode.OK)
			{
				ThrowError(c_ModuleCD, Result.ToString());
			}
		}
		/// <summary>
		/// Unlike OwnerCD and ModuleCD, Arguments is checked even when empty.
		/// </summary>
		private void doGetArguments()
		{
			m_Arguments = m_INIFile[c_Arguments].GetStringSingleValue(string.Empty);

			Code_LB4Arguments.CheckResultCode Result;
			Result = Code_LB4Arguments.Check(m_Arguments, out m_Arguments);
			if (Result != Code_LB4Arguments.CheckResultCode.OK)
			{
				ThrowError(c_Arguments, Result.ToString());
			}
		}
		/// <summary>
		/// Reads an enum stored as its number. The default is turned into its integer string, so a
		/// missing key parses back to inDefault; text that is not a valid number for the enum
		/// throws.
		/// </summary>
		private Json.JsonConsoleEncodingCode doGetJsonConsoleEncoding(string inKeyword, Json.JsonConsoleEncodingCode inDefault)
		{
			INIRecord Record;
			int WorkInt;
			string DefaultString;
			string RecordString;
			Json.JsonConsoleEncodingCode Result;

			Record = m_INIFile[inKeyword];
			WorkInt = (int)inDefault;
			DefaultString = WorkInt.ToString();
			RecordString = Record.GetStringSingleValue(DefaultString);
			if (EnumMethod.TryParse_Number<Json.JsonConsoleEncodingCode>(RecordString, out Result) == false)
			{
				ThrowError(inKeyword);
			}

			return Result;
		}
		/// <summary>
		/// A missing key yields inDefault.ToString(), "True" or "False", which bool.TryParse reads
		/// back. Any text other than true or false in any letter case throws.
		/// </summary>
		protected bool GetBool(string inKeyword, bool inDefault)
		{
			string RecordString;
			bool Result;

			RecordString = m_INIFile[inKeyword].GetStringSingleValue(inDefault.ToString());
			if (bool.TryParse(RecordString, out Result) == false)
			{
				ThrowError(inKeyword, "InvalidValue");
			}

			return Result;
		}
		/// <summary>
		/// Reads a multi-line value, then Code_LB4ModuleDescription.Check validates it and may
		/// replace it with its output.
		/// </summary>
		private void doGetModuleDescription()
		{
			Code_LB4ModuleDescription.CheckResultCode Result;

			m_ModuleDescription = m_INIFile[c_ModuleDescription].GetStringMultiLineValue(string.Empty);
			Result = Code_LB4ModuleDescription.Check(m_ModuleDescription, out m_ModuleDescription);
			if (Result != Code_LB4ModuleDescription.CheckResultCode.OK)
			{
				ThrowError(c_ModuleDescription, Result.ToString());
			}
		}
		private void doGetVersionDescription()
		{
			Code_LB4VersionDescription.CheckResultCode Result;

			m_VersionDescription = m_INIFile[c_VersionDescription].GetStringMultiLineValue(string.Empty);
			Result = Code_LB4VersionDescription.Check(m_VersionDescription, out m_VersionDescription);
			if (Result != Code_LB4VersionDescription.CheckResultCode.OK)
			{
				ThrowError(c_VersionDescription, Result.ToString());
			}
		}
		/// <summary>
		/// Needs m_INIFile, which only the file constructors and SaveAs set. A null StartTime is
		/// written as an empty string, which Load reads back as null.
		/// </summary>
		public virtual void Save()
		{
			m_INIFile[c_ModuleFolderPath].SetStringSingleValue(m_ModuleFolderPath);
			m_INIFile[c_ModuleRelativePath].SetStringSingleValue(m_ModuleRelativePath);
			m_INIFile[c_OwnerCD].SetStringSingleValue(m_OwnerCD);
			m_INIFile[c_ModuleCD].SetStringSingleValue(m_ModuleCD);

			if (m_StartTime == null)
			{
				m_INIFile[c_StartTime].SetStringSingleValue(string.Empty);
			}
			else
			{
				// StartTime is written through SaveLocalDateTime.
				m_INIFile[c_StartTime].SetStringSingleValue(m_StartTime.SaveLocalDateTime);
			}

			m_INIFile[c_Arguments].SetStringSingleValue(m_Arguments);
			m_INIFile[c_EnvironmentVariables].SetStringSingleValue(m_EnvironmentVariables);

			m_INIFile[c_AcceptReturnCDs].SetStringSingleValue(m_AcceptReturnCDs);

			m_INIFile[c_CompleteExpression].SetStringSingleValue(m_CompleteExpression);
			m_INIFile[c_AbortExpression].SetStringSingleValue(m_AbortExpression);

			m_INIFile[c_CheckStandardErrorOutput].SetBoolSingleValue(m_CheckStandardErrorOutput);

			m_INIFile[c_ModuleDescription].SetStringMultiLineValue(m_ModuleDescription);
			m_INIFile[c_VersionDescription].SetStringMultiLineValue(m_VersionDescription);

			m_INIFile.Save(LB4Environments.SystemCD);
		}
		public virtual void SaveAs(string inFilePath)
		{
			SaveAs(new FileInfo(inFilePath));
		}
		/// <summary>
		/// Replaces the backing file before saving, so FilePath, FileName and NewFile refer to the
		/// new file afterwards.
		/// </summary>
		public virtual void SaveAs(FileInfo inFileInfo)
		{
			m_ModuleInfoFileInfo = inFileInfo;
			
			m_INIFile = new INIFile(m_ModuleInfoFileInfo.Directory.FullName, m_ModuleInfoFileInfo.Name, false, false);

			Save();
		}
		
		/// <summary>
		/// True when OwnerCD equals BRGEnvironments.BridgeSystemCD.
		/// </summary>
		public bool IsPublicOwner
		{
			get
			{
				if (OwnerCD == BRGEnvironments.BridgeSystemCD) return true;
				return false;
			}
		}
    }
}
