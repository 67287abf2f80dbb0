/*
 * Lazily reads and caches the environment values shared by every external module. Each property
 * checks its backing field (null, or no value for nullable bools), reads the variable through
 * GetEV on first access, stores the result and returns the cached value from then on. Required
 * variables throw UserException when missing; if a read throws, nothing is cached and the next
 * access tries again. The two upload and download flags are optional and default to false.
 * WriteConsole writes a line prefixed with a timestamp.
 */
using lorrevia.com.Bridge.Common;
using System;

namespace lorrevia.com.LB4.Common
{
    /// <summary>
    /// 外部モジュール情報ベースクラス
    /// </summary>
    public abstract class ModuleInfoBase : DisposeBase
    {
        /// <summary>
        /// テナントID
        /// </summary>
        private string m_EV_LB4_OwnerID;
        /// <summary>
        /// テナントID
        /// </summary>
        public string EV_LB4_OwnerID
        {
            get
            {
                if (m_EV_LB4_OwnerID == null)
                {
                    // This is derived rather than read from the environment: reading it first
                    // reads EV_LB4_OwnerCD and then maps it through Code_OwnerCD.GetID. If GetID
                    // returns null, the lookup is repeated on every access.
                    m_EV_LB4_OwnerID = Code_OwnerCD.GetID(EV_LB4_OwnerCD);
                }
                return m_EV_LB4_OwnerID;
            }
        }
        /// <summary>
        /// テナントコード
        /// </summary>
        private string m_EV_LB4_OwnerCD;
        /// <summary>
        /// テナントコード
        /// </summary>
        public string EV_LB4_OwnerCD
        {
            get
            {
                if (m_EV_LB4_OwnerCD == null)
                {
                    // GetEV throws for a missing or empty value, so once this succeeds the field
                    // is non-null and stays cached.
                    m_EV_LB4_OwnerCD = GetEV(ModuleEnvironments.EVC_LB4_OwnerCD);
                }
                return m_EV_LB4_OwnerCD;
            }
        }
        /// <summary>
        /// ジョブID
        /// </summary>
        private string m_EV_LB4_TaskID;
        /// <summary>
        /// ジョブID
        /// </summary>
        public string EV_LB4_TaskID
        {
            get
            {
                if (m_EV_LB4_TaskID == null)
                {
                    m_EV_LB4_TaskID = GetEV(ModuleEnvironments.EVC_LB4_TaskID);
                }
                return m_EV_LB4_TaskID;
            }
        }
        /// <summary>
        /// ジョブコード
        /// </summary>
        private string m_EV_LB4_TaskCD;
        /// <summary>
        /// ジョブコード
        /// </summary>
        public string EV_LB4_TaskCD
        {
            get
            {
                if (m_EV_LB4_TaskCD == null)
                {
                    m_EV_LB4_TaskCD = GetEV(ModuleEnvironments.EVC_LB4_TaskCD);
                }
                return m_EV_LB4_TaskCD;
            }
        }
        /// <summary>
        /// ジョブ実行ID
        /// </summary>
        private string m_EV_LB4_TaskInstanceID;
        /// <summary>
        /// ジョブ実行ID
        /// </summary>
        public string EV_LB4_TaskInstanceID
        {
            get
            {
                if (m_EV_LB4_TaskInstanceID == null)
                {
                    m_EV_LB4_TaskInstanceID = GetEV(ModuleEnvironments.EVC_LB4_TaskInstanceID);
                }
                return m_EV_LB4_TaskInstanceID;
            }
        }
        /// <summary>
        /// ステップID
        /// </summary>
        private string m_EV_LB4_StepID;
        /// <summary>
        /// ステップID
        /// </summary>
        public string EV_LB4_StepID
        {
            get
            {
                if (m_EV_LB4_StepID == null)
                {
                    m_EV_LB4_StepID = GetEV(ModuleEnvironments.EVC_LB4_StepID);
                }
                return m_EV_LB4_StepID;
            }
        }
        /// <summary>
        /// ステップコード
        /// </summary>
        private string m_EV_LB4_StepCD;
        /// <summary>
        /// ステップコード
        /// </summary>
        public string EV_LB4_StepCD
        {
            get
            {
                if (m_EV_LB4_StepCD == null)
                {
                    m_EV_LB4_StepCD = GetEV(ModuleEnvironments.EVC_LB4_StepCD);
                }
                return m_EV_LB4_StepCD;
            }
        }
        /// <summary>
        /// ステップ実行ID
        /// </summary>
        private string m_EV_LB4_StepInstanceID;
        /// <summary>
        /// ステップ実行ID
        /// </summary>
        public string EV_LB4_StepInstanceID
        {
            get
            {
                if (m_EV_LB4_StepInstanceID == null)
                {
                    m_EV_LB4_StepInstanceID = GetEV(ModuleEnvironments.EVC_LB4_StepInstanceID);
                }
                return m_EV_LB4_StepInstanceID;
            }
        }
        /// <summary>
        /// ステップ履歴ID
        /// </summary>
        private string m_EV_LB4_StepHistoryID;
        /// <summary>
        /// ステップ履歴ID
        /// </summary>
        public string EV_LB4_StepHistoryID
        {
            get
            {
                if (m_EV_LB4_StepHistoryID == null)
                {
                    m_EV_LB4_StepHistoryID = GetEV(ModuleEnvironments.EVC_LB4_StepHistoryID);
                }
                return m_EV_LB4_StepHistoryID;
            }
        }
        /// <summary>
        /// 入力ファイルダウンロードON/OFF
        /// </summary>
        private bool? m_EV_LB4_DataDownload;
        /// <summary>
        /// 入力ファイルダウンロードON/OFF
        /// </summary>
        public bool EV_LB4_DataDownload
        {
            get
            {
                if (!m_EV_LB4_DataDownload.HasValue)
                {
                    // The default of String.Empty makes this flag optional. Unset and empty are
                    // handled together just below.
                    String sTmp = GetEV(ModuleEnvironments.EVC_LB4_DataDownload, String.Empty);
                    if (String.IsNullOrEmpty(sTmp))
                    {
                        // A missing flag means off.
                        m_EV_LB4_DataDownload = false;
                    }
                    else
                    {
                        // bool.Parse accepts only "true" or "false", in any case and with
                        // surrounding whitespace. Values such as "1" or "yes" throw
                        // FormatException and leave the field without a value.
                        m_EV_LB4_DataDownload = bool.Parse(sTmp);
                    }
                }
                return m_EV_LB4_DataDownload.Value;
            }
        }
        /// <summary>
        /// 入力ファイルダウンロードフォルダパス
        /// </summary>
        private string m_EV_LB4_DataDownloadFolderPath;
        /// <summary>
        /// 入力ファイルダウンロードフォルダパス
        /// </summary>
        public string EV_LB4_DataDownloadFolderPath
        {
            get
            {
                if (m_EV_LB4_DataDownloadFolderPath == null)
                {
                    m_EV_LB4_DataDownloadFolderPath = GetEV(ModuleEnvironments.EVC_LB4_DataDownloadFolderPath);
                }
                return m_EV_LB4_DataDownloadFolderPath;
            }
        }
        /// <summary>
        /// 出力ファイルアップロードON/OFF
        /// </summary>
        private bool? m_EV_LB4_DataUpload;
        /// <summary>
        /// 出力ファイルアップロードON/OFF
        /// </summary>
        public bool EV_LB4_DataUpload
        {
            get
            {
                if (!m_EV_LB4_DataUpload.HasValue)
                {
                    String sTmp = GetEV(ModuleEnvironments.EVC_LB4_DataUpload, String.Empty);
                    if (String.IsNullOrEmpty(sTmp))
                    {
                        m_EV_LB4_DataUpload = false;
                    }
                    else
                    {
                        m_EV_LB4_DataUpload = bool.Parse(sTmp);
                    }
                }
                return m_EV_LB4_DataUpload.Value;
            }
        }
        /// <summary>
        /// 出力ファイルアップロードフォルダパス
        /// </summary>
        private string m_EV_LB4_DataUploadFolderPath;
        /// <summary>
        /// 出力ファイルアップロードフォルダパス
        /// </summary>
        public string EV_LB4_DataUploadFolderPath
        {
            get
            {
                if (m_EV_LB4_DataUploadFolderPath == null)
                {
                    m_EV_LB4_DataUploadFolderPath = GetEV(ModuleEnvironments.EVC_LB4_DataUploadFolderPath);
                }
                return m_EV_LB4_DataUploadFolderPath;
            }
        }
        /// <summary>
        /// 一時ファイルフォルダパス
        /// </summary>
        private string m_EV_LB4_TempFolderPath;
        /// <summary>
        /// 一時ファイルフォルダパス
        /// </summary>
        public string EV_LB4_TempFolderPath
        {
            get
            {
                if (m_EV_LB4_TempFolderPath == null)
                {
                    m_EV_LB4_TempFolderPath = GetEV(ModuleEnvironments.EVC_LB4_TempFolderPath);
                }
                return m_EV_LB4_TempFolderPath;
            }
        }
        /// <summary>
        /// ローカル親フォルダパス
        /// </summary>
        private string m_EV_LB4_Path_ProgramFiles;
        /// <summary>
        /// ローカル親フォルダパス
        /// </summary>
        public string EV_LB4_Path_ProgramFiles
        {
            get
            {
                if (m_EV_LB4_Path_ProgramFiles == null)
                {
                    m_EV_LB4_Path_ProgramFiles = GetEV(ModuleEnvironments.EVC_LB4_Path_ProgramFiles);
                }
                return m_EV_LB4_Path_ProgramFiles;
            }
        }
        /// <summary>
        /// ローカル親フォルダパス(x86)
        /// </summary>
        private string m_EV_LB4_Path_ProgramFilesX86;
        /// <summary>
        /// ローカル親フォルダパス(x86)
        /// </summary>
        public string EV_LB4_Path_ProgramFilesX86
        {
            get
            {
                if (m_EV_LB4_Path_ProgramFilesX86 == null)
                {
                    m_EV_LB4_Path_ProgramFilesX86 = GetEV(ModuleEnvironments.EVC_LB4_Path_ProgramFilesX86);
                }
                return m_EV_LB4_Path_ProgramFilesX86;
            }
        }
        /// <summary>
        /// 環境変数取得
        /// </summary>
        /// <param name="inKey">環境変数名</param>
        /// <returns>環境変数値</returns>
        protected string GetEV(String inKey)
        {
            // This wrapper lets subclasses read variables without naming ModuleEnvironments.
            // Missing or empty values throw UserException.
            return ModuleEnvironments.GetEV(inKey);
        }
        /// <summary>
        /// 環境変数取得
        /// </summary>
        /// <param name="inKey">環境変数名</param>
        /// <returns>環境変数値</returns>
        protected string GetEV(String inKey, String inDefaultValue)
        {
            // Returns inDefaultValue when the variable is unset or empty.
            return ModuleEnvironments.GetEV(inKey, inDefaultValue);
        }

        /// <summary>
        /// メッセージを表示
        /// </summary>
        public UTCDateTime WriteConsole(String inMessage)
        {
            // The timestamp is taken once, used in the prefix and then returned, so the caller can
            // record the exact time shown in the log line.
            UTCDateTime sNowDateTime = UTCDateTime.NowDateTime;
            System.Console.Write("[");
            System.Console.Write(sNowDateTime.ToDisplayDateTime(true));
            System.Console.Write("] ");
            // The output has the form "[time] message". The time format comes from
            // ToDisplayDateTime.
            System.Console.WriteLine(inMessage);
            return sNowDateTime;
        }
    }
}
