/*
 * Keeps the system-wide folder paths and the list of runtime DLL versions as static state loaded
 * from one INI file. Each value falls back to a default taken from registry environment values or
 * built from the root folder. Loading happens once in the static constructor through Reload, and
 * again when Refresh finds the file changed. Each path has an updated flag that its setter sets,
 * and most have a check flag that makes the first read create the folder. Save writes only flagged
 * keys and then clears every flag. INIUCSMail reads its INI folder path from here, so its loading
 * depends on this class.
 */
using System;
using System.IO;
using System.Collections.Generic;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
    /// <summary>
    /// Static-only holder. The static constructor runs Reload before any member is first used, so
    /// every field below is filled by then.
    /// </summary>
    public class INISystem
    {
        // INI
        public const string c_FileName = "UCSSystem.ini";
        /// <summary>
        /// Replaced on each Reload; Save and Refresh work on whichever instance is current.
        /// </summary>
        private static INIFile s_INIFile;

        // UCSRootFolderPath
        private const string c_UCSRootFolderPath = "UCSRootFolderPath";
        private static string s_UCSRootFolderPath;
        /// <summary>
        /// Set only by the UCSRootFolderPath setter and cleared by doClearUpdate. Save writes the
        /// root key only while it is true.
        /// </summary>
        private static bool s_UpdatedUCSRootFolderPath;
        public static INIFile INIFile
        {
            get { return s_INIFile; }
        }
        public static string UCSRootFolderPath
        {
            get
            {
                return s_UCSRootFolderPath;
            }
            // Unlike the other path setters, this one acts at once: it creates the folder, writes
            // the key with Save, then reloads. The reload rebuilds, from the new root, the
            // defaults of other paths that are not stored in the file. Save also writes any other
            // pending flagged changes.
            set
            {
                s_UCSRootFolderPath = value;
                FileControl.CreateFolder(s_UCSRootFolderPath);
                s_UpdatedUCSRootFolderPath = true;

                // Save must come before Reload: Reload builds a new INI object from disk and
                // doLoad clears the flags, so a change not yet saved would be lost.
                Save();
                Reload();
            }
        }
        /// <summary>
        /// Only checks the disk; unlike the folder getters below, it never creates the folder.
        /// </summary>
        public static bool CheckExistsUCSRootFolder()
        {
            return System.IO.Directory.Exists(s_UCSRootFolderPath);
        }

        // INIFileFolderPath
        private const string c_INIFileFolderPath = "INIFileFolderPath";
        private static string s_INIFileFolderPath;
        private static bool s_UpdatedINIFileFolderPath;
        /// <summary>
        /// False after each load or change, so the next read of INIFileFolderPath creates the
        /// folder once and later reads skip the call.
        /// </summary>
        private static bool s_CheckExitsINIFileFolder;
        public static string INIFileFolderPath
        {
            get
            {
                // Creation is lazy: a loaded or newly set path costs one CreateFolder call on its
                // first read and none after that.
                if (!s_CheckExitsINIFileFolder)
                {
                    FileControl.CreateFolder(s_INIFileFolderPath);
                    s_CheckExitsINIFileFolder = true;
                }

                return s_INIFileFolderPath;
            }
            set
            {
                // The comparison ignores letter case, so a change of case alone neither marks the
                // key for saving nor resets the folder check. A changed value is not written to
                // the file until Save runs.
                if (s_INIFileFolderPath.ToLower() != value.ToLower())
                {
                    s_INIFileFolderPath = value;
                    s_CheckExitsINIFileFolder = false;
                    s_UpdatedINIFileFolderPath = true;
                }
            }
        }

        // PoolFolderPath
        private const string c_PoolFolderPath = "PoolFolderPath";
        private static string s_PoolFolderPath;
        private static bool s_UpdatedPoolFolderPath;
        private static bool s_CheckExitsPoolFolder;
        public static string PoolFolderPath
        {
            get
            {
                if (!s_CheckExitsPoolFolder)
                {
                    FileControl.CreateFolder(s_PoolFolderPath);
                    s_CheckExitsPoolFolder = true;
                }

                return s_PoolFolderPath;
            }
            set
            {
                // This compares through the getter rather than the field, so the current folder is
                // created, if not yet checked, before the new value is taken. The mail, web hook,
                // statistics and counter setters work the same way.
                if (PoolFolderPath.ToLower() != value.ToLower())
                {
                    s_PoolFolderPath = value;
                    s_CheckExitsPoolFolder = false;
                    s_UpdatedPoolFolderPath = true;
                }
            }
        }

        // MailFolderPath
        private const string c_MailFolderPath = "MailFolderPath";
        private static string s_MailFolderPath;
        private static bool s_UpdatedMailFolderPath;
        private static bool s_CheckExitsMailFolder;
        public static string MailFolderPath
        {
            get
            {
                if (!s_CheckExitsMailFolder)
                {
                    FileControl.CreateFolder(s_MailFolderPath);
                    s_CheckExitsMailFolder = true;
                }

                return s_MailFolderPath;
            }
            set
            {
                if (MailFolderPath.ToLower() != value.ToLower())
                {
                    s_MailFolderPath = value;
                    s_CheckExitsMailFolder = false;
                    s_UpdatedMailFolderPath = true;
                }
            }
        }

        // WebHookFolderPath
        private const string c_WebHookFolderPath = "WebHookFolderPath";
        private static string s_WebHookFolderPath;
        private static bool s_UpdatedWebHookFolderPath;
        private static bool s_CheckExitsWebHookFolder;
        public static string WebHookFolderPath
        {
            get
            {
                if (!s_CheckExitsWebHookFolder)
                {
                    FileControl.CreateFolder(s_WebHookFolderPath);
                    s_CheckExitsWebHookFolder = true;
                }

                return s_WebHookFolderPath;
            }
            set
            {
                if (WebHookFolderPath.ToLower() != value.ToLower())
                {
                    s_WebHookFolderPath = value;
                    s_CheckExitsWebHookFolder = false;
                    s_UpdatedWebHookFolderPath = true;
                }
            }
        }

        // StatisticsFolderPath
        private const string c_StatisticsFolderPath = "StatisticsFolderPath";
        private static string s_StatisticsFolderPath;
        private static bool s_UpdatedStatisticsFolderPath;
        private static bool s_CheckExitsStatisticsFolder;
        public static string StatisticsFolderPath
        {
            get
            {
                if (!s_CheckExitsStatisticsFolder)
                {
                    FileControl.CreateFolder(s_StatisticsFolderPath);
                    s_CheckExitsStatisticsFolder = true;
                }

                return s_StatisticsFolderPath;
            }
            set
            {
                if (StatisticsFolderPath.ToLower() != value.ToLower())
                {
                    s_StatisticsFolderPath = value;
                    s_CheckExitsStatisticsFolder = false;
                    s_UpdatedStatisticsFolderPath = true;
                }
            }
        }

        // CounterFolderPath
        private const string c_CounterFolderPath = "CounterFolderPath";
        private static string s_CounterFolderPath;
        private static bool s_UpdatedCounterFolderPath;
        private static bool s_CheckExitsCounterFolder;
        public static string CounterFolderPath
        {
            get
            {
                if (!s_CheckExitsCounterFolder)
                {
                    FileControl.CreateFolder(s_CounterFolderPath);
                    s_CheckExitsCounterFolder = true;
                }

                return s_CounterFolderPath;
            }
            set
            {
                if (CounterFolderPath.ToLower() != value.ToLower())
                {
                    s_CounterFolderPath = value;
                    s_CheckExitsCounterFolder = false;
                    s_UpdatedCounterFolderPath = true;
                }
            }
        }

        // ServiceRuntimeDLLVersions
        private const string c_ServiceRuntimeDLLVersions = "ServiceRuntimeDLLVersions";
        /// <summary>
        /// Holds the stored list merged with the built-in defaults by
        /// doMergeServiceRuntimeDLLVersions, so it can contain entries the file does not.
        /// </summary>
        private static string[] s_ServiceRuntimeDLLVersions;
        private static bool s_UpdatedServiceRuntimeDLLVersions;
        public static string[] ServiceRuntimeDLLVersions
        {
            get
            {
                return s_ServiceRuntimeDLLVersions;
            }
            set
            {
                // The array is replaced and flagged only when CheckMethod.CompareStrings reports a
                // difference, so assigning an equal list does not make Save rewrite it.
                if (!CheckMethod.CompareStrings(s_ServiceRuntimeDLLVersions, value))
                {
                    s_ServiceRuntimeDLLVersions = value;
                    s_UpdatedServiceRuntimeDLLVersions = true;
                }
            }
        }

        /// <summary>
        /// Runs Reload on first use of the class, so the file is read before any getter returns.
        /// </summary>
        static INISystem()
        {
            Reload();
        }

        public static void Reload()
        {
            // The file is located through the folder from UCSEnvironments.BRGEnvironments, not
            // through the INIFileFolderPath kept in this class. Changing that property therefore
            // does not move where this file is read from.
            s_INIFile = new INIFile(UCSEnvironments.BRGEnvironments.INIFileFolderPath, c_FileName, false, false);
            doLoad();
        }
        /// <summary>
        /// Order matters here. Registry values are refreshed first, and the root folder is read
        /// before the other paths, because most default getters below combine s_UCSRootFolderPath
        /// or consult RegEnvironments. A path present in the file wins over its default. Each
        /// folder check flag is reset so the new values get their folders on first read. Update
        /// flags are cleared last, so a plain load never causes a write.
        /// </summary>
        private static void doLoad()
        {
            // 環境情報を新しくする
            RegEnvironments.Refresh();

            // UCSRootFolderPath
            s_UCSRootFolderPath = s_INIFile[c_UCSRootFolderPath].GetStringSingleValue(GetDefaultRootFolderPath());

            // INIFileFolderPath
            s_INIFileFolderPath = s_INIFile[c_INIFileFolderPath].GetStringSingleValue(GetDefaultINIFileFolderPath());
            s_CheckExitsINIFileFolder = false;

            // PoolFolderPath
            s_PoolFolderPath = s_INIFile[c_PoolFolderPath].GetStringSingleValue(GetDefaultPoolFolderPath());
            s_CheckExitsPoolFolder = false;

            // MailFolderPath
            s_MailFolderPath = s_INIFile[c_MailFolderPath].GetStringSingleValue(GetDefaultMailFolderPath());
            s_CheckExitsMailFolder = false;

            // WebHookFolderPath
            s_WebHookFolderPath = s_INIFile[c_WebHookFolderPath].GetStringSingleValue(GetDefaultWebHookFolderPath());
            s_CheckExitsWebHookFolder = false;

            // StatisticsFolderPath
            s_StatisticsFolderPath = s_INIFile[c_StatisticsFolderPath].GetStringSingleValue(GetDefaultStatisticsFolderPath());
            s_CheckExitsStatisticsFolder = false;

            // CounterFolderPath
            s_CounterFolderPath = s_INIFile[c_CounterFolderPath].GetStringSingleValue(GetDefaultCounterFolderPath());
            s_CheckExitsCounterFolder = false;

            // ServiceRuntimeDLLVersions
            s_ServiceRuntimeDLLVersions = doMergeServiceRuntimeDLLVersions(s_INIFile[c_ServiceRuntimeDLLVersions].Params);

            // 更新情報
            doClearUpdate();
        }
        private static string[] doMergeServiceRuntimeDLLVersions(string[] inServiceRuntimeDLLVersions)
        {
            string[] defaultDLLVersions = new[] {
                "2.3.0.0",
                "2.2.0.0",
                "2.1.0.0",
                "2.0.0.0",
                "1.8.0.0",
                "1.7.0.0",
                "1.0.0.0",
                "2.4.0.0",
                "2.5.0.0",
                "2.6.0.0",
                "2.7.0.0",
                "2.8.0.0",
                "2.9.0.0",
                "3.0.0.0",
                "3.1.0.0",
                "3.2.0.0",
                "3.3.0.0",
                "3.4.0.0",
                "3.5.0.0",
                "3.6.0.0",
                "3.7.0.0",
                "3.8.0.0",
                "3.9.0.0"
            };

            // 従来のものを退避
            List<string> newDLLVersions = new List<string>(inServiceRuntimeDLLVersions);

            // 不足部分を追加
            foreach (string defaultDLLVersion in defaultDLLVersions)
            {
                // 未定義ならtrue
                if (!doFindServiceRuntimeDLLVersions(inServiceRuntimeDLLVersions, defaultDLLVersion))
                {
                    // The lookup checks the stored input rather than the growing list. Because the
                    // default entries all differ from one another, none is added twice.
                    newDLLVersions.Add(defaultDLLVersion);
                }
            }

            // 出力
            return newDLLVersions.ToArray();
        }
        private static bool doFindServiceRuntimeDLLVersions(string[] inServiceRuntimeDLLVersions, string inDefaultServiceRuntimeDLLVersion)
        {
            foreach (string dllVersion in inServiceRuntimeDLLVersions)
            {
                if (dllVersion == inDefaultServiceRuntimeDLLVersion)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Called at the end of each load and each Save, so the flags mark only changes made since
        /// the last disk sync.
        /// </summary>
        private static void doClearUpdate()
        {
            s_UpdatedUCSRootFolderPath = false;

            s_UpdatedINIFileFolderPath = false;
            s_UpdatedPoolFolderPath = false;
            s_UpdatedMailFolderPath = false;
            s_UpdatedWebHookFolderPath = false;
            s_UpdatedStatisticsFolderPath = false;
            s_UpdatedCounterFolderPath = false;

            s_UpdatedServiceRuntimeDLLVersions = false;
        }

        // 初期値
        private static string GetDefaultRootFolderPath()
        {
            // A non-empty registry value wins; otherwise a fixed path on drive C is used.
            if (RegEnvironments.UCSRootFolderPath.Length > 0)
            {
                return RegEnvironments.UCSRootFolderPath;
            }
            else
            {
                return @"C:\AppBridgeMonitor";
            }
        }
        /// <summary>
        /// Falls back in three steps. First the registry value if it is non-empty. Else an INIFile
        /// subfolder under the root, returned as a full path, but only if that folder already
        /// exists. Else the folder this INI file itself is read from.
        /// </summary>
        private static string GetDefaultINIFileFolderPath()
        {
            if (RegEnvironments.INIFileFolderPath.Length > 0)
            {
                return RegEnvironments.INIFileFolderPath;
            }
            else
            {
                DirectoryInfo iniDir = new DirectoryInfo(Path.Combine(s_UCSRootFolderPath, "INIFile"));
                if (iniDir.Exists)
                {
                    return iniDir.FullName;
                }
                else
                {
                    return UCSEnvironments.BRGEnvironments.INIFileFolderPath;
                }
            }
        }
        private static string GetDefaultPoolFolderPath()
        {
            if (RegEnvironments.PoolFolderPath.Length > 0)
            {
                return RegEnvironments.PoolFolderPath;
            }
            else
            {
                return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.PoolFolderName);
            }
        }
        private static string GetDefaultMailFolderPath()
        {
            if (RegEnvironments.MailFolderPath.Length > 0)
            {
                return RegEnvironments.MailFolderPath;
            }
            else
            {
                return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.MailFolderName);
            }
        }
        /// <summary>
        /// Like the counter default below, this has no registry override. It is always a subfolder
        /// of the current root, named by UCSEnvironments.
        /// </summary>
        private static string GetDefaultWebHookFolderPath()
        {
            return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.WebHookFolderName);
        }
        private static string GetDefaultStatisticsFolderPath()
        {
            if (RegEnvironments.StatisticsFolderPath.Length > 0)
            {
                return RegEnvironments.StatisticsFolderPath;
            }
            else
            {
                return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.StatisticsFolderName);
            }
        }
        private static string GetDefaultCounterFolderPath()
        {
            return Path.Combine(s_UCSRootFolderPath, UCSEnvironments.CounterFolderName);
        }

        /// <summary>
        /// Values are re-read only when INIFile.Refresh returns true. When they are, doLoad also
        /// clears the update flags, so in-memory changes not yet saved are replaced by the file's
        /// values.
        /// </summary>
        public static void Refresh()
        {
            // 変更が無いなら無視
            if (!s_INIFile.Refresh())
            {
                return;
            }
            doLoad();
        }
        /// <summary>
        /// Copies each flagged value into the INI object, then writes the file under
        /// UCSEnvironments.SystemCD and clears all flags. Keys that are not flagged keep whatever
        /// the INI object already holds.
        /// </summary>
        public static void Save()
        {
            // 変更部分のみ出力
            if (s_UpdatedUCSRootFolderPath)
            {
                s_INIFile[c_UCSRootFolderPath].SingleValue = s_UCSRootFolderPath;
            }

            if (s_UpdatedINIFileFolderPath)
            {
                s_INIFile[c_INIFileFolderPath].SingleValue = s_INIFileFolderPath;
            }
            if (s_UpdatedPoolFolderPath)
            {
                s_INIFile[c_PoolFolderPath].SingleValue = s_PoolFolderPath;
            }
            if (s_UpdatedMailFolderPath)
            {
                s_INIFile[c_MailFolderPath].SingleValue = s_MailFolderPath;
            }
            if (s_UpdatedWebHookFolderPath)
            {
                s_INIFile[c_WebHookFolderPath].SingleValue = s_WebHookFolderPath;
            }
            if (s_UpdatedStatisticsFolderPath)
            {
                s_INIFile[c_StatisticsFolderPath].SingleValue = s_StatisticsFolderPath;
            }
            if (s_UpdatedCounterFolderPath)
            {
                s_INIFile[c_CounterFolderPath].SingleValue = s_CounterFolderPath;
            }

            if (s_UpdatedServiceRuntimeDLLVersions)
            {
                // The version list is stored through the key's Params as several values, while
                // each folder path is a single value.
                s_INIFile[c_ServiceRuntimeDLLVersions].Params = s_ServiceRuntimeDLLVersions;
            }

            // 保存
            s_INIFile.Save(UCSEnvironments.SystemCD);

            // 更新情報
            doClearUpdate();
        }
    }
}
