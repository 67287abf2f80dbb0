/*
 * Resolves executable paths and launches, waits for and stops a process whose start settings come
 * from a subclass. The constructor asks the subclass's GetStartInfo for the start settings once
 * and keeps them. SetUserInfo can change those settings before Start launches the process. Wait,
 * Kill and the process properties then act on the process that Start created. The static
 * GetModulePath helpers find a bare or extension-less module name by searching the PATH folders
 * and trying PATHEXT extensions, and the split lists are cached in static fields.
 */
using System;
using System.Diagnostics;
using System.Security;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// プロセスの制御
    /// </summary>
    public abstract class ProcessControlBase
    {
        /// <summary>
        /// 実行Module
        /// </summary>
        private ProcessStartInfo m_StartInfo;

        /// <summary>
        /// 実行プロセス
        /// </summary>
        private Process m_Process;

        /// <summary>
        /// パスが指定されていない場合のデフォルトフォルダ
        /// </summary>
        private static string[] s_DefaultFolders;

        /// <summary>
        /// 拡張子が指定されていない場合のデフォルト拡張子
        /// </summary>
        private static string[] s_DefaultExtensions;

        /// <summary>
        /// 起動情報の取得
        /// </summary>
        /// <param name="inExePath"></param>
        /// <param name="inArgument"></param>
        /// <returns></returns>
        protected abstract ProcessStartInfo GetStartInfo(string inExePath, string inArgument);

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inExePath">Module FilePath</param>
        public ProcessControlBase(string inExePath)
            : this(inExePath, string.Empty)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inExePath">Module FilePath</param>
        /// <param name="inArgument">Option</param>
        public ProcessControlBase(string inExePath, string inArgument)
        {
            // The abstract GetStartInfo runs here, before any derived constructor body, so an
            // override can depend only on its arguments and on field initializers, not on fields
            // the subclass sets in its own constructor.
            m_StartInfo = GetStartInfo(inExePath, inArgument);
        }

        /// <summary>
        /// Processの起動
        /// </summary>
        public void Start()
        {
            // This is the only place m_Process is assigned, so Wait, Kill and every property
            // except StartInfo need Start to have run first. SetUserInfo changes only take effect
            // if made before this call. Process.Start can return null when no new process is
            // started.
            m_Process = Process.Start(m_StartInfo);
        }

        /// <summary>
        /// プロセス終了待ち
        /// </summary>
        public void Wait()
        {
            m_Process.WaitForExit();
        }

        /// <summary>
        /// モジュールの中止
        /// </summary>
        public void Kill()
        {
            m_Process.Kill();
        }

        /// <summary>
        /// プロセス名
        /// </summary>
        public string ProcessName { get { return m_Process.ProcessName; } }

        /// <summary>
        /// プロセスID
        /// </summary>
        public int ProcessID { get { return m_Process.Id; } }

        /// <summary>
        /// プロセスが動いているか
        /// </summary>
        public bool HasExited { get { return m_Process.HasExited; } }

        /// <summary>
        /// プロセスの終了コード
        /// </summary>
        public int ExitCode { get { return m_Process.ExitCode; } }

        /// <summary>
        /// プロセス起動情報
        /// </summary>
        public ProcessStartInfo StartInfo { get { return m_StartInfo; } }

        /// <summary>
        /// プロセス本体
        /// </summary>
        public Process Process { get { return m_Process; } }

        /// <summary>
        /// ユーザー情報設定（UACの回避）
        /// </summary>
        /// <param name="inUserName">ユーザー名</param>
        /// <param name="inPassword">パスワード</param>
        public void SetUserInfo(string inUserName, string inPassword)
        {
            SetUserInfo(inUserName, null, inPassword);
        }

        /// <summary>
        /// ユーザー情報設定（UACの回避）
        /// </summary>
        /// <param name="inUserName">ユーザー名</param>
        /// <param name="inDomain">ドメイン</param>
        /// <param name="inPassword">パスワード</param>
        public void SetUserInfo(string inUserName, string inDomain, string inPassword)
        {
            m_StartInfo.UseShellExecute = false;    //ユーザー指定の起動はシェルから実行できない
            m_StartInfo.UserName = inUserName;
            if (string.IsNullOrEmpty(inDomain))
            {
                // An empty domain is normalized to null so it is treated the same as no domain.
                m_StartInfo.Domain = null;
            }
            else
            {
                m_StartInfo.Domain = inDomain;
            }
            // Each call replaces any earlier password with a new SecureString filled one character
            // at a time.
            m_StartInfo.Password = new SecureString();

            for (int i = 0; i < inPassword.Length; i++)
            {
                m_StartInfo.Password.AppendChar(inPassword[i]);
            }
        }

        /// <summary>
        /// パスが無くて、拡張子が無くてもパスを補完してフルパスにする
        /// </summary>
        /// <param name="inModulePath"></param>
        /// <returns></returns>
        public static string GetModulePath(string inModulePath)
        {
            return GetModulePath(inModulePath, GetDefaultFolders(), GetDefaultExtensions());
        }

        /// <summary>
        /// パスが無い時のデフォルトフォルダを使用して、有効なモジュールパスを補完する
        /// </summary>
        /// <param name="inModulePath">パスが無い可能性のあるモジュールパス</param>
        /// <returns>フルパス</returns>
        public static string GetModulePath(string inModulePath, string[] inDefaultFolderPaths, string[] inDefaultExtensions)
        {
            // A Trim strips leading and trailing spaces before validation, and a failed
            // CheckFilePath result makes the method return null without searching.
            string tempPath = inModulePath.Trim();   //前後のスペースの除外

            FileInfo tempInfo;
            if (FileControl.CheckFilePath(tempPath, false, out tempInfo) != CheckPathResultCode.OK)
            {
                return null;
            }

            string tempDir = Path.GetDirectoryName(tempPath);

            // Path.GetDirectoryName returns an empty string for a bare name such as "tool", which
            // is turned into null here so that one test selects the search branch.
            if (string.IsNullOrEmpty(tempDir))
            {
                tempDir = null;
            }

            //パスが無い
            if (tempDir == null)
            {
                // Folders are tried in array order and the first existing file wins. An empty
                // folder entry, from a trailing ';', makes Path.Combine yield the bare name, which
                // is checked against the current directory.
                foreach (string tempParentDir in inDefaultFolderPaths)
                {
                    string tempFullParh = doGetFullPathWithExtensions(Path.Combine(tempParentDir, tempPath), inDefaultExtensions);

                    //見つかった
                    if (File.Exists(tempFullParh))
                    {
                        return tempFullParh;
                    }
                }

                return null;    //見つからなかった
            }
            //パスはある
            else
            {
                // A path that has a directory part skips the folder search. It is only completed
                // with an extension and is returned as given, not made absolute.
                return doGetFullPathWithExtensions(tempPath, inDefaultExtensions);
            }
        }

        private static string doGetFullPathWithExtensions(string inPath, string[] inDefaultExtensions)
        {
            // The exact name is checked first, so "tool.exe" or a file with no extension at all is
            // returned before any extension is appended.
            if (File.Exists(inPath)) //なんと、拡張子ついてた
            {
                return inPath;
            }

            // If the name already has an extension, nothing is appended. For example, "app.v2" is
            // treated as having the extension ".v2", so when it is missing the result is null.
            if (!string.IsNullOrEmpty(Path.GetExtension(inPath))) //ファイルの後ろに拡張子がある場合は補完しない
            {
                return null;
            }

            // Each entry is appended as is, so with entries such as ".COM" and ".EXE",
            // "C:\Tools\tool" is tried as "C:\Tools\tool.COM" and then "C:\Tools\tool.EXE", in
            // order.
            foreach (string tempEx in inDefaultExtensions)
            {
                string tempValidPath = inPath + tempEx;

                if (File.Exists(tempValidPath))
                {
                    return tempValidPath;
                }
            }

            return null;
        }

        /// <summary>
        /// パスが無い時のデフォルトフォルダ
        /// </summary>
        /// <returns></returns>
        public static string[] GetDefaultFolders()
        {
            // The list is read and split only once per process, so later changes to PATH are not
            // seen by GetModulePath.
            if (s_DefaultFolders == null)
            {
                string[] tempArray = Environment.GetEnvironmentVariable("PATH").Split(';');

                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = tempArray[i].Trim();
                }

                s_DefaultFolders = tempArray;
            }

            return s_DefaultFolders;
        }

        /// <summary>
        /// 拡張子が無い時のデフォルト拡張子
        /// </summary>
        /// <returns></returns>
        public static string[] GetDefaultExtensions()
        {
            // PATHEXT is read once and cached the same way, with each entry trimmed so a space
            // after a ';' does not become part of the appended extension.
            if (s_DefaultExtensions == null)
            {
                string[] tempArray = Environment.GetEnvironmentVariable("PATHEXT").Split(';');

                for (int i = 0; i < tempArray.Length; i++)
                {
                    tempArray[i] = tempArray[i].Trim();
                }
                
                s_DefaultExtensions = tempArray;
            }

            return s_DefaultExtensions;
        }

    }
}
