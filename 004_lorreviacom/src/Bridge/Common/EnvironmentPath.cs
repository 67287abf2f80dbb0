/*
 * Reads and edits the current user's PATH, stored in the registry under the Environment key.
 * doGetFolderPaths reads the raw value and splits it on semicolons. ContainFolderPath compares
 * each non-empty entry with a given folder, and RemoveFolderPath rebuilds the list without the
 * matching entries and writes it back. Reads open the key read-only and return nothing if it is
 * missing, while writes create the key when needed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// 環境変数PATHのフォルダを扱う。ユーザー単位の PATH は Windows と同じく
    /// HKEY_CURRENT_USER\Environment の "Path" に ';' 区切りで保存されている。
    /// </summary>
    public class EnvironmentPath
    {
        /// <summary>PATH のレベル</summary>
        public enum PathLevelCode
        {
            /// <summary>ユーザー単位</summary>
            User = 100,
        }

        private const string c_User_KeyName = "Environment";
        private const string c_ValueName = "Path";
        private const char c_Separator = ';';

        private PathLevelCode m_PathLevel;

        #region Constructor
        /// <summary>コンストラクタ</summary>
        /// <param name="inPathLevel">PATH のレベル</param>
        public EnvironmentPath(PathLevelCode inPathLevel)
        {
            m_PathLevel = inPathLevel;
        }
        #endregion

        #region GetCurrentFolderPath
        /// <summary>カレントフォルダのパスを返す</summary>
        public static string GetCurrentFolderPath()
        {
            // This is the process working directory, which can differ from the folder holding the
            // executable.
            return Directory.GetCurrentDirectory();
        }
        #endregion

        #region ContainFolderPath
        /// <summary>PATH にフォルダが含まれるか（末尾の区切り文字と大文字小文字は区別しない）</summary>
        /// <param name="inFolderPath">フォルダパス</param>
        public bool ContainFolderPath(string inFolderPath)
        {
            foreach (string wFolderPath in doGetFolderPaths())
            {
                if (wFolderPath.Length > 0 && FileControl.CompareFolderPath(wFolderPath, inFolderPath))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region RemoveFolderPath
        /// <summary>PATH からフォルダを取り除いて保存する（ほかの項目はそのまま残す）</summary>
        /// <param name="inFolderPath">フォルダパス</param>
        public void RemoveFolderPath(string inFolderPath)
        {
            List<string> wFolderPaths = new List<string>();
            foreach (string wFolderPath in doGetFolderPaths())
            {
                if (wFolderPath.Length > 0 && FileControl.CompareFolderPath(wFolderPath, inFolderPath))
                {
                    // Every matching entry is dropped, duplicates included, while empty entries
                    // are kept. For example, "C:\A;;C:\B;" minus C:\B becomes "C:\A;;".
                    continue;
                }
                wFolderPaths.Add(wFolderPath);
            }

            using (RegistryKey wKey = doOpenKey(true))
            {
                RegistryValueKind wKind = RegistryValueKind.ExpandString;
                // An existing value keeps its registry kind, so %VAR% references stay expandable
                // or literal as before, and a missing value is created as ExpandString. The value
                // is rewritten even when nothing matched.
                if (Array.IndexOf(wKey.GetValueNames(), c_ValueName) >= 0)
                {
                    wKind = wKey.GetValueKind(c_ValueName);
                }
                wKey.SetValue(c_ValueName, string.Join(c_Separator.ToString(), wFolderPaths.ToArray()), wKind);
            }
        }
        #endregion

        #region Registry
        /// <summary>PATH の値を項目ごとに返す（未設定なら空）</summary>
        private string[] doGetFolderPaths()
        {
            using (RegistryKey wKey = doOpenKey(false))
            {
                if (wKey == null)
                {
                    return new string[0];
                }
                // DoNotExpandEnvironmentNames keeps %VAR% text as stored, so writing the list back
                // does not replace references with their current expansions. A non-string value
                // becomes null and is treated as empty.
                string wValue = wKey.GetValue(c_ValueName, string.Empty, RegistryValueOptions.DoNotExpandEnvironmentNames) as string;
                if (string.IsNullOrEmpty(wValue))
                {
                    return new string[0];
                }
                return wValue.Split(c_Separator);
            }
        }

        private RegistryKey doOpenKey(bool inWritable)
        {
            if (inWritable)
            {
                return Registry.CurrentUser.CreateSubKey(c_User_KeyName);
            }
            return Registry.CurrentUser.OpenSubKey(c_User_KeyName, false);
        }
        #endregion
    }
}
