/*
 * Starts an executable under another account's credentials through Win32 calls. CreateProcess
 * checks that the file exists, logs the account on interactively and duplicates that logon token
 * into a primary token. It can also load the account's profile and build its environment block,
 * and then calls CreateProcessAsUser on the interactive desktop. When any native step fails, the
 * handles acquired so far are released in reverse order before a UserException carrying
 * GetExceptionMessage text is thrown. On success, the two tokens and the process and thread
 * handles pass to a ProcessAsUserInfo, which closes them when disposed; CreateProcessWithWait adds
 * a blocking wait and returns the exit code.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
    public class ProcessAsUser
    {
        #region API定義

        //エラー表示
        private const uint FORMAT_MESSAGE_FROM_SYSTEM = 0x1000;

        // ログオン時のログオン種別格納用
        internal const Int32 LOGON32_LOGON_INTERACTIVE = 2;
        internal const Int32 LOGON32_LOGON_NETWORK = 3;
        internal const Int32 LOGON32_LOGON_BATCH = 4;
        internal const Int32 LOGON32_LOGON_SERVICE = 5;

        // ログオン時のログオンプロバイダ格納用
        internal const Int32 LOGON32_PROVIDER_DEFAULT = 0;

        //プロセス作成時のフラグ
        internal const int CREATE_DEFAULT_ERROR_MODE = 0x04000000;
        internal const int CREATE_NEW_CONSOLE = 0x00000010;
        internal const int CREATE_NEW_PROCESS_GROUP = 0x00000200;
        internal const int CRAETE_SEPARATE_WOW_VDM = 0x00000800;
        internal const int CREATE_SUSPENDED = 0x00000004;
        /// <summary>
        /// CreateEnvironmentBlock produces a Unicode block, so this flag must be in the creation
        /// flags whenever that block is passed as lpEnvironment; otherwise CreateProcessAsUser
        /// reads it as ANSI text.
        /// </summary>
        internal const int CREATE_UNICODE_ENVIRONMENT = 0x00000400;
        internal const int DEBUG_PROCESS = 0x00000001;
        internal const int DEBUG_ONLY_THIS_PROCESS = 0x00000002;
        internal const int DETACHED_PROCESS = 0x00000008;
        internal const int HIGH_PRIORITY_CLASS = 0x00000080;
        internal const int IDLE_PRIORITY_CLASS = 0x00000040;
        internal const int NORMAL_PRIORITY_CLASS = 0x00000020;
        internal const int REALTIME_PRIORTIY_CLASS = 0x00000100;

        /// <summary>
        /// カーネルハンドル解放
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        internal static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// Called only from GetExceptionMessage, with FORMAT_MESSAGE_FROM_SYSTEM and language 0 so
        /// the system picks the language; the text is written into the caller's StringBuilder up to
        /// nSize characters.
        /// </summary>
        [DllImport("kernel32.dll")]
        internal static extern UInt32 FormatMessage(UInt32 dwFlags, IntPtr lpSource, UInt32 dwMessageId, UInt32 dwLanguageId, StringBuilder lpBuffer, Int32 nSize, IntPtr Arguments);

        // プロセス起動
        [DllImport("advapi32", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool CreateProcessAsUser(
            IntPtr hToken,                          // ログオンユーザーのプライマリトークン
            String lpApplicationName,               // 実行可能モジュール名
            String lpCommandLine,                   // コマンドラインを含む文字列
            IntPtr lpProcessAttribute,              // プロセスのセキュリティ記述子
            IntPtr lpThreadAttribute,               // スレッドのセキュリティ記述子
            [MarshalAs(UnmanagedType.Bool)]Boolean bInheritHandles,    // ハンドルの継承オプション
            uint dwCreationFlags,                   // 作成のフラグ
            IntPtr lpEnvironment,                   // 新しい環境ブロックへのポインタ
            String lpCurrentDirectory,              // カレントディレクトリのディレクトリ名
            ref STARTUPINFO lpStartupInfo,          // branchにおいて初期化されたSTARTUPINFO構造体を見ます。
            ref PROCESS_INFORMATION lpProcessInformation    // 新しいプロセスに関する識別情報
            );

        // ログイン
        [DllImport("advapi32", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool LogonUser(
            String lpszUsername,                        // ユーザー名を含む文字列を格納したヌル終端文字列へのポインタ
            String lpszDomain,                          // ドメイン名/コンピュータ名/".":ローカルアカウント
            String lpszPassword,                        // パスワードを含む文字文字列を格納したヌル終端文字列へのポインタ
            UInt32 dwLogonType,                         // ログオンタイプを指定 LOGON32_LOGON_INTERACTIVE
            UInt32 dwLogonProvider,                     // ログオンプロバイダを指定 LOGON32_PROVIDER_DEFAULT
            ref IntPtr phToken                          // 新しい主アクセストークンが格納された変数
            );

        // ユーザープロファイル読込
        [DllImport("userenv", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool LoadUserProfile(
            IntPtr hToken,                      // ユーザートークン
            ref PROFILEINFO lpProfileInfo       //プロファイル情報が格納されているPROFILEINFO構造体へのポインタ
            );

        // ユーザー環境情報取得
        [DllImport("userenv.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool CreateEnvironmentBlock(
            out IntPtr lpEnvironment,
            IntPtr hToken,
            bool bInherit
            );

        // ユーザー環境情報解放
        [DllImport("userenv.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool DestroyEnvironmentBlock(
            IntPtr lpEnvironment
            );

        // ユーザープロファイルアンロード
        [DllImport("userenv.dll", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool UnloadUserProfile(
            IntPtr hToken,
            IntPtr hProfile
            );

        // 偽装ハンドル作成
        [DllImport("advapi32", SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern bool DuplicateTokenEx(
            IntPtr hExistingToken,                                      // 現在のトークンのハンドル
            uint dwDesiredAccess,                                       // アクセス権のフラグ
            IntPtr lpTokenAttributes,                                   // セキュリティ属性
            SECURITY_IMPERSONATION_LEVEL ImpersonationLevel,            // トークンのタイプ
            TOKEN_TYPE TokenType,                                       // 新しいタイプ
            ref IntPtr phNewToken                                       // 変数を受け取るポインタ
        );
        #endregion

        #region 構造定義

        /// <summary>
        /// ユーザープロファイル構造体
        /// </summary>
        internal struct PROFILEINFO
        {
            /// <summary>
            /// Must hold Marshal.SizeOf of the struct before LoadUserProfile is called;
            /// CreateProcess sets it, together with lpUserName, only when the profile is to be
            /// loaded, and leaves the other string fields null.
            /// </summary>
            public uint dwSize;                         // この構造体のサイズを指定します。
            public uint dwFlags;                        // フラグを指定 PI_NOUI
            public string lpUserName;                   // ユーザーのログオン名を指定
            public string lpProfilePath;                // ユーザープロファイルのフルパスを指定
            public string lpDefaultPath;                // デフォルトのユーザープロファイルのパスを指定できる
            public string lpServerName;                 // ユーザープロファイルを格納しているサーバ名を指定
            public string lpPolicyPath;                 // グループポリシーのテンプレートファイルへのフルパスを指定
            /// <summary>
            /// Filled in by LoadUserProfile; CreateProcess passes it back to UnloadUserProfile when
            /// a later step fails.
            /// </summary>
            public IntPtr hProfile;                     // HKEY_CURRENT_USERレジストリサブキーへのハンドルを指定
        }

        /// <summary>
        /// プロセス起動構造体
        /// </summary>
        internal struct PROCESS_INFORMATION
        {
            /// <summary>
            /// Filled in by CreateProcessAsUser on success; both handles are then owned by
            /// ProcessAsUserInfo, which closes them on release.
            /// </summary>
            internal IntPtr hProcess;                   // 新しいプロセスのプロセスハンドル
            internal IntPtr hThread;                    // 新しいプロセスのスレッドハンドル
            internal uint dwProcessId;                      // プロセス識別子
            internal uint dwThreadId;            // 他のハンドルを閉じておくまでは、プロセスの識別子は再使用することができ
                                               // ないので注意してください。
        }
        /// <summary>
        /// STARTUP時構造体（main window情報）
        /// </summary>
        internal struct STARTUPINFO
        {
            /// <summary>
            /// The fields are marshalled in declaration order, so their order and types must keep
            /// matching the native STARTUPINFO layout, whatever the field names. cb is set to
            /// Marshal.SizeOf before the call.
            /// </summary>
            internal uint cb;            // 構造体のサイズ
            internal string lpReserved;                // 予約済み
            internal string lpDesktop;                 // デスクトップインスタンスの名前
            internal string lpTitle;                   // コンソールウインドウの名前
            internal uint dwW;           // 位置
            internal uint dwY;           // 位置
            internal uint dwXSize;       // サイズ
            internal uint dwYSize;       // サイズ
            internal uint dwXCountChars; // スクリーンバッファのエントリ数
            internal uint dwYCountChars; // スクリーンバッファのエントリ数
            internal uint dwFillAttribute;               // コンソールの初期文字表示属性
            internal uint dwFlags;       // プロセスの作成フラグ
            internal short wShowWindow;                // メインウィンドウの表示フラグ
            internal short cbReserved2;                // 予約済み
            internal IntPtr lpReserved2;               // 予約済み
            internal IntPtr hStdInput;     // 名前付きのパイプ
            internal IntPtr hStdOutput;    // 名前付きのパイプ
            internal IntPtr hStdError;     // 名前付きのパイプ
        }

        //偽装ハンドル作成のタイプ
        internal enum SECURITY_IMPERSONATION_LEVEL
        {
            /// <summary>
            /// Values are implicit and start at 0, so the declaration order fixes the numbers
            /// passed to DuplicateTokenEx; SecurityImpersonation, which CreateProcess uses, is 2.
            /// </summary>
            SecurityAnonymous,
            SecurityIdentification,
            SecurityImpersonation,
            SecurityDelegation
        }
        // 新しい主アクセストークンのタイプ
        internal enum TOKEN_TYPE
        {
            /// <summary>
            /// Numbering starts at 1 to match the native enum, so TokenImpersonation is 2;
            /// CreateProcessAsUser needs the TokenPrimary kind, which is why CreateProcess requests
            /// it.
            /// </summary>
            TokenPrimary = 1,
            TokenImpersonation
        }
        #endregion

        /// <summary>
        /// 指定ユーザーでプロセスを起動
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inArguments"></param>
        /// <param name="inUserName"></param>
        /// <param name="inPassword"></param>
        /// <returns></returns>
        public static ProcessAsUserInfo CreateProcess(string inFilePath, string inArguments,
            string inUserName,string inDomain,string inPassword,
            bool inLoadUserProfile)
        {
            //ファイルが存在しているか確認
            FileInfo tempInfo = new FileInfo(inFilePath);
            // Checked before any native call, so no handle is open yet when this throws.
            if (!tempInfo.Exists)
            {
                throw new UserException("ProcessAsUser File Not Found : " + inFilePath);
            }

            //ドメインのnullを"."に修正（不要の可能性あり）
            string tempDomain;
            // A null or empty domain becomes ".", which LogonUser takes as the local account
            // database; for example, "" becomes "." and "CORP" stays "CORP".
            if (string.IsNullOrEmpty(inDomain))
            {
                tempDomain = ".";
            }
            else
            {
                tempDomain = inDomain;
            }

            //ユーザーをログインさせる
            IntPtr tempToken = IntPtr.Zero;

            // An interactive logon with the default provider. Nothing is open yet on failure, so
            // only the error is reported; the code is read right away, while it is still the one
            // LogonUser set.
            if (!LogonUser(inUserName,tempDomain,inPassword,LOGON32_LOGON_INTERACTIVE,LOGON32_PROVIDER_DEFAULT,ref tempToken))
            {
                int tempErrorCode = Marshal.GetLastWin32Error();
                throw new UserException(GetExceptionMessage("LogonUser", tempErrorCode));
            }

            //偽装ハンドル作成
            IntPtr tempTokenNew = IntPtr.Zero;
            // A desired access of 0 asks for the same rights as the logon token. The result is a
            // primary token at impersonation level, and every later call uses this token rather
            // than tempToken.
            if (!DuplicateTokenEx(tempToken, 0, IntPtr.Zero, SECURITY_IMPERSONATION_LEVEL.SecurityImpersonation, TOKEN_TYPE.TokenPrimary, ref tempTokenNew))
            {
                int tempErrorCode = Marshal.GetLastWin32Error();
                // The error code is captured before CloseHandle runs, so the cleanup cannot
                // replace the value that gets reported.
                CloseHandle(tempToken);
                throw new UserException(GetExceptionMessage("DuplicateTokenEx", tempErrorCode));
            }

            //CreateEnvironmentBlock作成用（初期化してないとエラーになる）
            PROFILEINFO tempProfile = new PROFILEINFO();
            // Stays IntPtr.Zero when no profile is loaded; CreateProcessAsUser then gives the new
            // process the calling process's environment instead of the account's own.
            IntPtr tempEnv = IntPtr.Zero;

            //プロファイル読み込み
            if (inLoadUserProfile)
            {
                // Marshal.SizeOf is applied to the struct just created, so dwSize always matches
                // the managed layout.
                tempProfile.dwSize = (uint)Marshal.SizeOf(tempProfile);
                tempProfile.lpUserName = inUserName;

                if (!LoadUserProfile(tempTokenNew, ref tempProfile))
                {
                    int tempErrorCode = Marshal.GetLastWin32Error();
                    CloseHandle(tempToken);
                    CloseHandle(tempTokenNew);
                    throw new UserException(GetExceptionMessage("LoadUserProfile", tempErrorCode));
                }

                // With bInherit false, the block holds only the account's own variables and
                // nothing from this process. On failure the profile that was just loaded is
                // unloaded before both tokens are closed.
                if (!CreateEnvironmentBlock(out tempEnv, tempTokenNew, false))
                {
                    int tempErrorCode = Marshal.GetLastWin32Error();
                    UnloadUserProfile(tempTokenNew, tempProfile.hProfile);
                    CloseHandle(tempToken);
                    CloseHandle(tempTokenNew);
                    throw new UserException(GetExceptionMessage("CreateEnvironmentBlock", tempErrorCode));
                }
            }

            //起動プロセス(WIN32のCreateProcessではほとんどの引数IntPtr.Zeroで問題ないが、これは型に引っかかるので指定する)
            STARTUPINFO tempStartupinfo = new STARTUPINFO();
            tempStartupinfo.cb = (uint)Marshal.SizeOf(tempStartupinfo);
            // Names the interactive window station and desktop, so the child gets the console
            // user's default desktop rather than a non-interactive one.
            tempStartupinfo.lpDesktop = @"winsta0\default";

            //プロセス作成時の戻り値情報
            PROCESS_INFORMATION procInfo = new PROCESS_INFORMATION();

            //引数整形
            string tempArgument = "\"" + tempInfo.FullName + "\" " + inArguments;

            //プロセス作成実施
            if (!CreateProcessAsUser(tempTokenNew, tempInfo.FullName, tempArgument, IntPtr.Zero, IntPtr.Zero, true,
                                          DETACHED_PROCESS | NORMAL_PRIORITY_CLASS | CREATE_UNICODE_ENVIRONMENT, tempEnv, tempInfo.Directory.FullName,
                                          ref tempStartupinfo, ref procInfo))
            {
                int tempErrorCode = Marshal.GetLastWin32Error();
                // The environment block and profile exist only when inLoadUserProfile was true, so
                // they are released only in that case, before the tokens.
                if (inLoadUserProfile)
                {
                    DestroyEnvironmentBlock(tempEnv);
                    UnloadUserProfile(tempTokenNew, tempProfile.hProfile);
                }
                CloseHandle(tempToken);
                CloseHandle(tempTokenNew);
                throw new UserException(GetExceptionMessage("CreateProcessAsUser", tempErrorCode));
            }
            else
            {
                // From here on, the returned object is responsible for closing both tokens and the
                // process and thread handles.
                return new ProcessAsUserInfo(tempToken, tempTokenNew, procInfo.hProcess, procInfo.hThread, procInfo.dwProcessId, procInfo.dwThreadId);
            }
        }

        /// <summary>
        /// エラーメッセージ取得
        /// </summary>
        /// <param name="inAPIName"></param>
        /// <param name="inLastErrorCD"></param>
        /// <returns></returns>
        internal static string GetExceptionMessage(string inAPIName,int inLastErrorCD)
        {
            // FormatMessage's return value is ignored. If it finds no text, the buffer stays empty
            // and the message ends with a bare newline. For example, ("LogonUser", 5) gives
            // "LogonUser Error : 5", a newline, then the system's text for code 5.
            try
            {
                StringBuilder tempStr = new StringBuilder(255);
                FormatMessage(FORMAT_MESSAGE_FROM_SYSTEM, IntPtr.Zero, (uint)inLastErrorCD, 0, tempStr, tempStr.Capacity, IntPtr.Zero);
                return inAPIName + " Error : " + inLastErrorCD.ToString() + Environment.NewLine + tempStr.ToString();
            }
            catch
            {
                // Any exception while formatting falls back to the API name and numeric code only.
                return inAPIName + " Error : " + inLastErrorCD.ToString();
            }
        }

        /// <summary>
        /// 指定ユーザーでプロセスを起動
        /// </summary>
        /// <param name="inFilePath"></param>
        /// <param name="inArguments"></param>
        /// <param name="inUserName"></param>
        /// <param name="inPassword"></param>
        /// <returns></returns>
        public static int CreateProcessWithWait(string inFilePath, string inArguments,
            string inUserName,string inDomain, string inPassword,
            bool inLoadUserProfile)
        {
            // The using block disposes the handles after the wait. ExitCode is read inside the
            // block, because it needs hProcess, which disposal closes.
            using(ProcessAsUserInfo tempUser = CreateProcess(inFilePath,inArguments,inUserName,inDomain,inPassword,inLoadUserProfile))
            {
                // Blocks with no timeout until the watcher thread in ProcessAsUserInfo sees the
                // process end.
                tempUser.WaitForExit();
                return tempUser.ExitCode;
            }
        }
    }
}
