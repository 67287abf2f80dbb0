using System.Diagnostics;
using System.Security;

namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// プロセスの制御
    /// </summary>
    public class ProcessControl_UI : ProcessControlBase
    {
        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        /// <param name="inArgument"></param>
        public static Process CreateProcess(string inExePath)
        {
            return CreateProcess(inExePath, string.Empty);
        }

        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcess(string inExePath, string inArgument)
        {
            // Returns whatever Process.Start returned, which can be null when the shell reuses an
            // existing process.
            ProcessControl_UI tempApp = new ProcessControl_UI(inExePath, inArgument);
            tempApp.Start();

            return tempApp.Process;
        }

        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inPassword)
        {
            return CreateProcess(inExePath, inArgument, inUserName, null, inPassword);
        }

        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword)
        {
            ProcessControl_UI tempApp = new ProcessControl_UI(inExePath, inArgument);
            // Credentials go into the start info and are read when Start runs, so they must be set
            // first.
            tempApp.SetUserInfo(inUserName, inDomain, inPassword);
            tempApp.Start();

            return tempApp.Process;
        }

        //CreateProcssWithWait対応
        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcessWithWait(string inExePath)
        {
            return CreateProcessWithWait(inExePath, string.Empty);
        }

        //CreateProcssWithWait対応
        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcessWithWait(string inExePath, string inArgument)
        {
            ProcessControl_UI tempApp = new ProcessControl_UI(inExePath, inArgument);
            tempApp.Start();
            // Blocks until the process exits, so the returned Process already has an exit code.
            tempApp.Wait();

            return tempApp.Process;
        }

        //CreateProcssWithWait対応
        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inPassword)
        {
            return CreateProcessWithWait(inExePath, inArgument, inUserName, null, inPassword);
        }

        //CreateProcssWithWait対応
        /// <summary>
        /// プロセス作成時によく使う項目のみをまとめたstatic
        /// </summary>
        /// <param name="inProcess"></param>
        public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword)
        {
            ProcessControl_UI tempApp = new ProcessControl_UI(inExePath, inArgument);
            tempApp.SetUserInfo(inUserName, inDomain, inPassword);
            tempApp.Start();
            tempApp.Wait();

            return tempApp.Process;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inExePath">Module FilePath</param>
        public ProcessControl_UI(string inExePath)
            : base(inExePath)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="inExePath">Module FilePath</param>
        /// <param name="inArgument">Option</param>
        public ProcessControl_UI(string inExePath, string inArgument)
            : base(inExePath, inArgument)
        {
        }

        protected override ProcessStartInfo GetStartInfo(string inExePath, string inArgument)
        {
            ProcessStartInfo tempStartInfo = new ProcessStartInfo(inExePath, inArgument);
            tempStartInfo.CreateNoWindow = true;            //画面上に表示しない
            // Going through the shell lets inExePath be any file or name the shell can open.
            tempStartInfo.UseShellExecute = true;           //シェルから実行する
            return tempStartInfo;
        }
    }
}
