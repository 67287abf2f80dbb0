/*
 * Represents one owner's relay settings stored in UCSRelaySRV_Setting_<OwnerCD>.ini in
 * INIRelaySRV's owner folder. The settings cover whether relaying is on, which messages are
 * selected and how they are relayed, the command with its arguments and working folder, accepted
 * and not-relayed return codes, command exclusion, output encodings and the relay file encoding.
 * GetINIOwnerSettings builds one object per matching file, and each constructor opens an INIFile
 * and reads every key through doLoad with a default. Setters mark a key changed only on a real
 * change, Save writes just those keys and resets the marks, and Remove deletes the owner's
 * instance file before the setting file. The owner's progress lives in a lazily created
 * INIOwnerInstance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using lorrevia.com.UCS.Common;
using lorrevia.com.UCS.Resource;
using lorrevia.com.Bridge.Common;
using lorrevia.com.Bridge.DB;
using lorrevia.com.Bridge.Json;

namespace lorrevia.com.UCS.Relay.Common
{
    /// <summary>
    /// Ownerの受信設定
    /// </summary>
    public class INIOwnerSetting
    {
        #region static

        /// <summary>
        /// Owner情報の取得
        /// </summary>
        /// <returns>取得したOwner情報</returns>
        public static INIOwnerSetting[] GetINIOwnerSettings()
        {
            // Every file in the owner folder matching FileNameMask becomes one object, in the
            // order FileControl.GetSortingFilesByFileName returns them. If one file name yields an
            // invalid OwnerCD, the FileInfo constructor throws and the whole call fails with no
            // partial list.
            INIRelaySRV instance = INIRelaySRV.GetInstance();
            List<INIOwnerSetting> list = new List<INIOwnerSetting>();
            FileInfo[] fileInfos = FileControl.GetSortingFilesByFileName(instance.OwnerFolderPath, INIOwnerSetting.FileNameMask);
            foreach (FileInfo fileInfo in fileInfos)
            {
                list.Add(new INIOwnerSetting(fileInfo));
            }

            return list.ToArray();
        }

        #endregion
        #region const

        /// <summary>
        /// The FileInfo constructor strips this prefix and extension from a file name to recover
        /// OwnerCD, so changing either changes which part of the name becomes the code.
        /// </summary>
        private const string c_FileNamePrefix = "UCSRelaySRV_Setting_";
        private const string c_FileNameExtension = ".ini";

        /// <summary>
        /// ファイル名マスク
        /// </summary>
        public static string FileNameMask
        {
            get
            {
                 // Yields "UCSRelaySRV_Setting_*.ini"; the file read by the parameterless
                 // constructor ends in .default and so is not matched.
                 return c_FileNamePrefix + "*" + c_FileNameExtension;
            }
        }

        #region SelectTypeCode

        /// <summary>
        /// 中継対象選択
        /// </summary>
        public enum SelectTypeCode
        {
            /// <summary>
            /// 確認対象エラー
            /// </summary>
            ConfirmError = 100,

            /// <summary>
            /// 未確認エラー
            /// </summary>
            UnconfirmError = 200,

            /// <summary>
            /// 例外対象エラー
            /// </summary>
            ExceptedError = 300,

            /// <summary>
            /// 非例外エラー
            /// </summary>
            UnexceptedError = 400,

            /// <summary>
            /// 発生エラー
            /// </summary>
            AllError = 900,

            /// <summary>
            /// 全メッセージ
            /// </summary>
            AllMessage = 9999,
        }

        #endregion
        #region RelayTypeCode

        /// <summary>
        /// 中継方法
        /// </summary>
        public enum RelayTypeCode
        {
            /// <summary>
            /// 全メッセージ
            /// </summary>
            AllMessage = 100,

            /// <summary>
            /// 先頭メッセージ
            /// </summary>
            FirstMessage = 200,

            /// <summary>
            /// バッチ
            /// </summary>
            Batch = 300,
        }

        #endregion
        #region RelayFileEncoding
        
        /// <summary>
        /// 中継ファイルのエンコード
        /// </summary>
        public enum RelayFileEncoding
        {
            /// <summary>
            /// UTF-8のBOM無し
            /// </summary>
            UTF8 = 100,

            /// <summary>
            /// システムエンコードに従う
            /// </summary>
            Default = 900,
        }

        #endregion
        #endregion
        #region member

        /// <summary>
        /// Opened once in a constructor; Save writes to this file and Remove deletes it.
        /// </summary>
        private INIFile m_INIFile = null;

        /// <summary>
        /// Filled only through the out parameter of Code_OwnerCD.Check_All, so it holds whatever
        /// that check outputs rather than necessarily the exact text passed in. It stays null on an
        /// object built by the parameterless constructor.
        /// </summary>
        private string m_OwnerCD;

        #endregion
        #region property

        /// <summary>
        /// UCSRelaySRV_Setting_*.ini
        /// </summary>
        /// <value>INI情報</value>
        public INIFile INIFile
        {
            get
            {
                return m_INIFile;
            }
        }

        /// <summary>
        /// OwnerCD
        /// </summary>
        /// <value>OwnerCD</value>
        public string OwnerCD
        {
            get
            {
                return m_OwnerCD;
            }
            private set
            {
                // Any result other than OK raises UserException with the rejected text, which
                // aborts the constructor that assigned OwnerCD.
                if (Code_OwnerCD.Check_All(value, out m_OwnerCD) != Code_OwnerCD.CheckResultCode.OK)
                {
                    throw new UserException("Invalid OwnerCD:" + value);
                }
            }
        }

        #region Enable

        private const string c_Enable = "Enable";
        /// <summary>
        /// true is both the initial value and the fallback doLoad uses when the Enable key is
        /// missing.
        /// </summary>
        private bool m_Enable = true;
        private bool m_UpdatedEnable = false;

        /// <summary>
        /// 有効
        /// </summary>
        /// <value>有効</value>
        public bool Enable
        {
            get
            {
                return m_Enable;
            }
            set
            {
                if (m_Enable != value)
                {
                    m_Enable = value;
                    m_UpdatedEnable = true;
                }
            }
        }

        #endregion
        #region SelectType

        private const string c_SelectType = "SelectType";
        /// <summary>
        /// SelectType, RelayType and RelayFileEncode are stored in the file as the enum's integer
        /// value (for example UnexceptedError as 400), so renumbering an enum member changes how
        /// existing files are read.
        /// </summary>
        private SelectTypeCode m_SelectType;
        private bool m_UpdatedSelectType = false;

        /// <summary>
        /// 中継対象選択
        /// </summary>
        /// <value>中継対象選択</value>
        public SelectTypeCode SelectType
        {
            get
            {
                return m_SelectType;
            }
            set
            {
                if (m_SelectType != value)
                {
                    m_SelectType = value;
                    m_UpdatedSelectType = true;
                }
            }
        }

        #endregion
        #region Custom

        private const string c_Custom = "Custom";
        private bool m_Custom = false;
        private bool m_UpdatedCustom = false;

        /// <summary>
        /// カスタマイズ
        /// </summary>
        /// <value>カスタマイズ</value>
        public bool Custom
        {
            get
            {
                return m_Custom;
            }
            set
            {
                if (m_Custom != value)
                {
                    m_Custom = value;
                    m_UpdatedCustom = true;
                }
            }
        }

        #endregion
        #region RelayType

        private const string c_RelayType = "RelayType";
        private RelayTypeCode m_RelayType = RelayTypeCode.FirstMessage;
        private bool m_UpdatedRelayType = false;

        /// <summary>
        /// 中継方法
        /// </summary>
        /// <value>中継方法</value>
        public RelayTypeCode RelayType
        {
            get
            {
                return m_RelayType;
            }
            set
            {
                if (m_RelayType != value)
                {
                    m_RelayType = value;
                    m_UpdatedRelayType = true;
                }
            }
        }

        #endregion
        #region CommandPath
        private const string c_CommandPath = "CommandPath";
        private string m_CommandPath = string.Empty;
        private bool m_UpdatedCommandPath = false;

        /// <summary>
        /// 対象コマンドパス
        /// </summary>
        /// <value>対象コマンドパス</value>
        public string CommandPath
        {
            get
            {
                return m_CommandPath;
            }
            set
            {
                if (m_CommandPath != value)
                {
                    m_CommandPath = value;
                    m_UpdatedCommandPath = true;
                }
            }
        }

        #endregion
        #region CommandArguments
        private const string c_CommandArguments = "CommandArguments";
        private string m_CommandArguments = string.Empty;
        private bool m_UpdatedCommandArguments = false;

        /// <summary>
        /// 実行コマンド引数
        /// </summary>
        /// <value>実行コマンド引数</value>
        public string CommandArguments
        {
            get
            {
                return m_CommandArguments;
            }
            set
            {
                if (m_CommandArguments != value)
                {
                    m_CommandArguments = value;
                    m_UpdatedCommandArguments = true;
                }
            }
        }

        #endregion
        #region WorkingDirectoryPath

        private const string c_WorkingDirectoryPath = "WorkingDirectoryPath";
        private string m_WorkingDirectoryPath = string.Empty;
        private bool m_UpdatedWorkingDirectoryPath = false;

        /// <summary>
        /// カレントディレクトリ
        /// </summary>
        /// <value>カレントディレクトリ</value>
        public string WorkingDirectoryPath
        {
            get
            {
                return m_WorkingDirectoryPath;
            }
            set
            {
                if (m_WorkingDirectoryPath != value)
                {
                    m_WorkingDirectoryPath = value;
                    m_UpdatedWorkingDirectoryPath = true;
                }
            }
        }

        /// <summary>
        /// WorkingDirectoryPath の取得
        /// </summary>
        /// <returns>作業フォルダ</returns>
        public string GetWorkingDirectoryPath()
        {
            // Tries three sources in order: the configured working folder if it is set and exists,
            // then the folder holding CommandPath if that file exists, then the machine-wide
            // application data folder. A relative path is resolved by DirectoryInfo and FileInfo
            // against the process's current directory.
            if (WorkingDirectoryPath.Length > 0)
            {
                DirectoryInfo workingDirectoryInfo = new DirectoryInfo(WorkingDirectoryPath);
                if (workingDirectoryInfo.Exists)
                {
                    // FullName gives an absolute path; for example, a relative "work" becomes the
                    // current directory joined with work.
                    return workingDirectoryInfo.FullName;
                }
            }

            if (CommandPath.Length > 0)
            {
                FileInfo commandInfo = new FileInfo(CommandPath);
                if (commandInfo.Exists)
                {
                    // For a CommandPath naming an existing file such as tools\run.bat, the result
                    // is the absolute path of its tools folder.
                    return commandInfo.Directory.FullName;
                }
            }

            // 最後の手段
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        }

        #endregion
        #region AcceptReturnCodeString

        private const string c_AcceptReturnCodeString = "AcceptReturnCodeString";
        /// <summary>
        /// "0" is both the initial value and the doLoad fallback, so an owner with no
        /// AcceptReturnCodeString key accepts only code 0.
        /// </summary>
        private string m_AcceptReturnCodeString = "0";
        private bool m_UpdatedAcceptReturnCodeString = false;

        /// <summary>
        /// 受諾リターンコード文字列（CSV形式）
        /// </summary>
        /// <value>受諾リターンコード文字列</value>
        public string AcceptReturnCodeString
        {
            get
            {
                return m_AcceptReturnCodeString;
            }
            set
            {
                if (m_AcceptReturnCodeString != value)
                {
                    m_AcceptReturnCodeString = value;
                    // Changing either CSV string drops the cached AcceptReturnCodes, so the next
                    // read reparses both strings.
                    m_AcceptReturnCodes = null;
                    m_UpdatedAcceptReturnCodeString = true;
                }
            }
        }

        #endregion
        #region NotRelayReturnCodeString
        private const string c_NotRelayReturnCodeString = "NotRelayReturnCodeString";
        private string m_NotRelayReturnCodeString = string.Empty;
        private bool m_UpdatedNotRelayReturnCodeString = false;

        /// <summary>
        /// 非中継リターンコード文字列（CSV形式）
        /// </summary>
        /// <value>非中継リターンコード文字列</value>
        public string NotRelayReturnCodeString
        {
            get
            {
                return m_NotRelayReturnCodeString;
            }
            set
            {
                if (m_NotRelayReturnCodeString != value)
                {
                    m_NotRelayReturnCodeString = value;
                    m_AcceptReturnCodes = null;
                    m_UpdatedNotRelayReturnCodeString = true;
                }
            }
        }

        /// <summary>
        /// ReturnCode のリストを取得
        /// </summary>
        /// <param name="inAcceptCSVString">AcceptCSV</param>
        /// <param name="inNotRelayCSVString">NotAcceptCSV</param>
        /// <returns>ReturnCode のリスト</returns>
        public static INIOwnerSetting_ReturnCode[] GetReturnCodes(string inAcceptCSVString, string inNotRelayCSVString)
        {
            // Parses the accepted codes first, each with NotRelay false, and throws
            // ReturnCodeException when that list is empty, so at least one accepted code is
            // required. Parse errors from INIOwnerSetting_ReturnCode propagate unchanged.
            List<INIOwnerSetting_ReturnCode> returnCodeList = new List<INIOwnerSetting_ReturnCode>();
            returnCodeList.AddRange(INIOwnerSetting_ReturnCode.GetReturnCodes(inAcceptCSVString, false));
            if (returnCodeList.Count == 0)
            {
                throw new ReturnCodeException("AcceptReturnCodes No Values", false);
            }
            
            // 非中継も登録する
            returnCodeList.AddRange(INIOwnerSetting_ReturnCode.GetReturnCodes(inNotRelayCSVString, true));

            // Sorting by ReturnCode ascending puts equal codes next to each other, so one pass
            // over adjacent pairs finds every duplicate, whether it repeats within one list or
            // appears in both.
            returnCodeList.Sort(INIOwnerSetting_ReturnCode.Compare);

            if (returnCodeList.Count > 1)
            {
                for (int index = 0; index < returnCodeList.Count - 1; index++)
                {
                    // Example: accepted "0,1" and not-relayed "1" sort to 0,1,1; the entries at
                    // indexes 1 and 2 match, and "ReturnCode Duplicated:1" is thrown.
                    if (returnCodeList[index].ReturnCode == returnCodeList[index + 1].ReturnCode)
                    {
                        throw new ReturnCodeException("ReturnCode Duplicated:"
                            + returnCodeList[index].ReturnCode.ToString(), returnCodeList[index].NotRelay);
                    }
                }
            }

            // The result mixes both kinds in ascending code order, and callers tell them apart by
            // NotRelay.
            return returnCodeList.ToArray();
        }

        /// <summary>
        /// Cache for AcceptReturnCodes; null means it has not been parsed yet or a setter has
        /// invalidated it.
        /// </summary>
        private INIOwnerSetting_ReturnCode[] m_AcceptReturnCodes = null;

        /// <summary>
        /// ReturnCode 一覧の取得
        /// </summary>
        /// <value>ReturnCode の一覧</value>
        public INIOwnerSetting_ReturnCode[] AcceptReturnCodes
        {
            get
            {
                // When parsing throws, the cache stays null, so every later read parses again and
                // throws again until the strings are changed.
                if (m_AcceptReturnCodes == null)
                {
                    m_AcceptReturnCodes = GetReturnCodes(AcceptReturnCodeString, NotRelayReturnCodeString);
                }
                return m_AcceptReturnCodes;
            }
        }

        #endregion
        #region CheckStandardErrorOutput

        private const string c_CheckStandardErrorOutput = "CheckStandardErrorOutput";
        private bool m_CheckStandardErrorOutput = false;
        private bool m_UpdatedCheckStandardErrorOutput = false;

        /// <summary>
        /// 標準エラー出力を警告とする
        /// </summary>
        /// <value>標準エラー出力を警告とする</value>
        public bool CheckStandardErrorOutput
        {
            get
            {
                return m_CheckStandardErrorOutput;
            }
            set
            {
                if (m_CheckStandardErrorOutput != value)
                {
                    m_CheckStandardErrorOutput = value;
                    m_AcceptReturnCodes = null;
                    m_UpdatedCheckStandardErrorOutput = true;
                }
            }
        }

        #endregion
        #region UseCommandExclusive

        private const string c_UseCommandExclusive = "UseCommandExclusive";
        private bool m_UseCommandExclusive = false;
        private bool m_UpdatedUseCommandExclusive = false;

        /// <summary>
        /// コマンドの排他を使用する
        /// </summary>
        /// <value>コマンドの排他を使用する</value>
        public bool UseCommandExclusive
        {
            get
            {
                return m_UseCommandExclusive;
            }
            set
            {
                if (m_UseCommandExclusive != value)
                {
                    m_UseCommandExclusive = value;
                    m_UpdatedUseCommandExclusive = true;
                }
            }
        }

        #endregion
        #region CommandExclusiveString

        private const string c_CommandExclusiveString = "CommandExclusiveString";
        private string m_CommandExclusiveString = string.Empty;
        private bool m_UpdatedCommandExclusiveString = false;

        /// <summary>
        /// コマンド排他文字列
        /// </summary>
        /// <value>コマンド排他文字列</value>
        public string CommandExclusiveString
        {
            get
            {
                return m_CommandExclusiveString;
            }
            set
            {
                if (m_CommandExclusiveString != value)
                {
                    m_CommandExclusiveString = value;
                    m_UpdatedCommandExclusiveString = true;
                }
            }
        }

        /// <summary>
        /// Created on the first read of INIOwnerInstance and kept for this object's lifetime.
        /// </summary>
        private INIOwnerInstance m_INIOwnerInstance = null;

        /// <summary>
        /// INIOwnerInstance の取得
        /// </summary>
        /// <value>INIOwnerInstance</value>
        public INIOwnerInstance INIOwnerInstance
        {
            get
            {
                if (m_INIOwnerInstance == null)
                {
                    // Construction opens and loads the instance file named from OwnerCD; on an
                    // object from the parameterless constructor OwnerCD is null, and concatenating
                    // null gives the name UCSRelaySRV_Instance_.ini.
                    m_INIOwnerInstance = new INIOwnerInstance(OwnerCD);
                }

                return m_INIOwnerInstance;
            }
        }

        #endregion
        #region RedirectEncoding_StandardOutput

        /// <summary>
        /// Has no changed flag and Save never writes it, so the value comes only from the file or
        /// the system default code page.
        /// </summary>
        private const string c_RedirectEncoding_StandardOutput = "RedirectEncoding_StandardOutput";

        /// <summary>
        /// 標準出力のエンコード
        /// </summary>
        /// <value>標準出力のエンコード</value>
        public Encoding RedirectEncoding_StandardOutput { get; private set; }

        #endregion
        #region RedirectEncoding_StandardError

        /// <summary>
        /// Read from the file like the standard output encoding and likewise never written by Save.
        /// </summary>
        private const string c_RedirectEncoding_StandardError = "RedirectEncoding_StandardError";

        /// <summary>
        /// 標準エラー出力のエンコード
        /// </summary>
        /// <value>標準エラー出力のエンコード</value>
        public Encoding RedirectEncoding_StandardError { get; private set; }

        #endregion
        #region RelayFileEncode

        private const string c_RelayFileEncode = "RelayFileEncode";
        private RelayFileEncoding m_RelayFileEncode = RelayFileEncoding.UTF8;
        private bool m_UpdatedRelayFileEncode = false;

        /// <summary>
        /// 中継ファイルのエンコード
        /// </summary>
        /// <value>中継ファイルのエンコード</value>
        public RelayFileEncoding RelayFileEncode
        {
            get
            {
                return m_RelayFileEncode;
            }
            set
            {
                if (m_RelayFileEncode != value)
                {
                    m_RelayFileEncode = value;
                    m_UpdatedRelayFileEncode = true;
                }
            }
        }

        #endregion

        #endregion
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public INIOwnerSetting()
        {
            // Values come from the fixed file UCSRelaySRV_Setting_NewOwner.default. OwnerCD is not
            // assigned, and Save on this object writes back to that same .default file.
            string fileName = "UCSRelaySRV_Setting_NewOwner.default";

            INIRelaySRV instance = INIRelaySRV.GetInstance();
            m_INIFile = new INIFile(instance.OwnerFolderPath, fileName, false, false);

            doLoad();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inOwnerCD">OwnerCD</param>
        public INIOwnerSetting(string inOwnerCD)
        {
            // Assigning through the OwnerCD setter checks the code before any file is opened, and
            // the file name uses the checked value; for example, A01 opens
            // UCSRelaySRV_Setting_A01.ini.
            OwnerCD = inOwnerCD;
            string fileName = c_FileNamePrefix + OwnerCD + c_FileNameExtension;

            INIRelaySRV instance = INIRelaySRV.GetInstance();
            m_INIFile = new INIFile(instance.OwnerFolderPath, fileName, false, false);

            doLoad();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inFileInfo">FileInfo</param>
        public INIOwnerSetting(FileInfo inFileInfo)
        {
            // Recovers OwnerCD by cutting the prefix and extension off the file name.
            // "UCSRelaySRV_Setting_A01.ini" has 27 characters, so Substring(20, 27 - 20 - 4) gives
            // "A01", which then goes through the OwnerCD check.
            OwnerCD = inFileInfo.Name.Substring(c_FileNamePrefix.Length, inFileInfo.Name.Length - c_FileNamePrefix.Length - c_FileNameExtension.Length);
            // Opens the file in the folder where it was found, which need not be INIRelaySRV's
            // OwnerFolderPath.
            m_INIFile = new INIFile(inFileInfo.Directory.FullName, inFileInfo.Name, false, false);

            doLoad();
        }

        private void doLoad()
        {
            m_Enable = m_INIFile[c_Enable].GetBoolSingleValue(true);
            // Casting the stored int to the enum accepts any number, so a value such as 500 that
            // names no SelectTypeCode member is kept as is. Missing keys fall back to
            // UnexceptedError here and FirstMessage for RelayType.
            m_SelectType = (SelectTypeCode)m_INIFile[c_SelectType].GetIntSingleValue((int)SelectTypeCode.UnexceptedError);
            m_Custom = m_INIFile[c_Custom].GetBoolSingleValue(false);
            m_RelayType = (RelayTypeCode)m_INIFile[c_RelayType].GetIntSingleValue((int)RelayTypeCode.FirstMessage);
            m_CommandPath = m_INIFile[c_CommandPath].GetStringSingleValue(string.Empty);
            m_CommandArguments = m_INIFile[c_CommandArguments].GetStringSingleValue(string.Empty);
            m_WorkingDirectoryPath = m_INIFile[c_WorkingDirectoryPath].GetStringSingleValue(string.Empty);
            m_AcceptReturnCodeString = m_INIFile[c_AcceptReturnCodeString].GetStringSingleValue("0");
            m_NotRelayReturnCodeString = m_INIFile[c_NotRelayReturnCodeString].GetStringSingleValue(string.Empty);
            m_CheckStandardErrorOutput = m_INIFile[c_CheckStandardErrorOutput].GetBoolSingleValue(false);
            m_UseCommandExclusive = m_INIFile[c_UseCommandExclusive].GetBoolSingleValue(false);
            m_CommandExclusiveString = m_INIFile[c_CommandExclusiveString].GetStringSingleValue(string.Empty);
            // The code page number is read as an int and turned into an Encoding. A missing key
            // gives the system default code page, while a number Encoding.GetEncoding does not
            // know makes it throw, and the constructor fails.
            RedirectEncoding_StandardOutput = Encoding.GetEncoding(m_INIFile[c_RedirectEncoding_StandardOutput].GetIntSingleValue(Encoding.Default.CodePage));
            RedirectEncoding_StandardError = Encoding.GetEncoding(m_INIFile[c_RedirectEncoding_StandardError].GetIntSingleValue(Encoding.Default.CodePage));
            m_RelayFileEncode = (RelayFileEncoding)m_INIFile[c_RelayFileEncode].GetIntSingleValue((int)RelayFileEncoding.UTF8);

            // The fields above were assigned directly, so the flags are reset to mark the freshly
            // loaded object as unchanged.
            doClearUpdate();
        }

        private void doClearUpdate()
        {
            m_UpdatedEnable = false;
            m_UpdatedSelectType = false;
            m_UpdatedCustom = false;
            m_UpdatedRelayType = false;
            m_UpdatedCommandPath = false;
            m_UpdatedCommandArguments = false;
            m_UpdatedWorkingDirectoryPath = false;
            m_UpdatedAcceptReturnCodeString = false;
            m_UpdatedNotRelayReturnCodeString = false;
            m_UpdatedCheckStandardErrorOutput = false;
            m_UpdatedUseCommandExclusive = false;
            m_UpdatedCommandExclusiveString = false;
            m_UpdatedRelayFileEncode = false;
        }

        #endregion
        #region method

        /// <summary>
        /// 設定ファイルを保存する
        /// </summary>
        public void Save()
        {
            // Only keys whose setters recorded a change are written; the two redirect encodings
            // are never written here.
            if (m_UpdatedEnable)
            {
                m_INIFile[c_Enable].SetBoolSingleValue(m_Enable);
            }

            if (m_UpdatedSelectType)
            {
                m_INIFile[c_SelectType].SetIntSingleValue((int)m_SelectType);
            }

            if (m_UpdatedCustom)
            {
                m_INIFile[c_Custom].SetBoolSingleValue(m_Custom);
            }

            if (m_UpdatedRelayType)
            {
                m_INIFile[c_RelayType].SetIntSingleValue((int)m_RelayType);
            }

            if (m_UpdatedCommandPath)
            {
                m_INIFile[c_CommandPath].SetStringSingleValue(m_CommandPath);
            }

            if (m_UpdatedCommandArguments)
            {
                m_INIFile[c_CommandArguments].SetStringSingleValue(m_CommandArguments);
            }

            if (m_UpdatedWorkingDirectoryPath)
            {
                m_INIFile[c_WorkingDirectoryPath].SetStringSingleValue(m_WorkingDirectoryPath);
            }

            if (m_UpdatedAcceptReturnCodeString)
            {
                m_INIFile[c_AcceptReturnCodeString].SetStringSingleValue(m_AcceptReturnCodeString);
            }

            if (m_UpdatedNotRelayReturnCodeString)
            {
                m_INIFile[c_NotRelayReturnCodeString].SetStringSingleValue(m_NotRelayReturnCodeString);
            }

            if (m_UpdatedCheckStandardErrorOutput)
            {
                m_INIFile[c_CheckStandardErrorOutput].SetBoolSingleValue(m_CheckStandardErrorOutput);
            }

            if (m_UpdatedUseCommandExclusive)
            {
                m_INIFile[c_UseCommandExclusive].SetBoolSingleValue(m_UseCommandExclusive);
            }

            if (m_UpdatedCommandExclusiveString)
            {
                m_INIFile[c_CommandExclusiveString].SetStringSingleValue(m_CommandExclusiveString);
            }

            if (m_UpdatedRelayFileEncode)
            {
                m_INIFile[c_RelayFileEncode].SetIntSingleValue((int)m_RelayFileEncode);
            }

            // The file is saved with UCSEnvironments.SystemCD even when nothing changed.
            m_INIFile.Save(UCSEnvironments.SystemCD);

            // Resetting the flags after the save keeps later saves from rewriting unchanged keys.
            doClearUpdate();
        }

        /// <summary>
        /// 削除する
        /// </summary>
        public void Remove()
        {
            // Instanceファイル削除を先に処理する
            // 別スレッドから本Iniファイルを参照されると削除に引っかかってしまう。
            if (this.INIOwnerInstance.INIFile.INIAttribute.Exists)
            {
                // Reading this.INIOwnerInstance in the check above creates and loads the instance
                // object if it was never accessed, which gives its file path before the setting
                // file is removed.
                File.Delete(this.INIOwnerInstance.INIFile.INIFilePath);
            }

            // Each deletion is skipped when its file does not exist, and the in-memory object
            // keeps its values after the files are gone.
            if (INIFile.INIAttribute.Exists)
            {
                File.Delete(INIFile.INIFilePath);
            }
        }

        #endregion

    }
}
