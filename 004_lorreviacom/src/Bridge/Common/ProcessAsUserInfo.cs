/*
 * Owns the native handles of a process started by ProcessAsUser and reports its state. The
 * constructor stores the two tokens, the process and thread handles and the IDs. It then registers
 * doRelease with the DisposeBase release list and starts a background thread that waits on the
 * process handle. HasExited and WaitForExit rely on that thread, while ExitCode and Kill act on
 * hProcess directly. Disposal closes all four handles, so ExitCode has to be read before the
 * object is disposed.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace lorrevia.com.Bridge.Common
{
    public class ProcessAsUserInfo : DisposeBase
    {
        /// <summary>
        /// Used both as an endless wait timeout and as the exit code that Kill gives the process;
        /// read back through ExitCode, (int)0xFFFFFFFF is -1.
        /// </summary>
        internal const uint INFINITE = 0xFFFFFFFF;

        /// <summary>
        /// カーネルハンドル解放
        /// </summary>
        /// <param name="handle"></param>
        /// <returns></returns>
        [DllImport("Kernel32", CharSet = CharSet.Auto)]
        internal static extern bool CloseHandle(IntPtr handle);

        /// <summary>
        /// termination status of the process
        /// </summary>
        /// <param name="hProcess"></param>
        /// <param name="ExitCode"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern bool GetExitCodeProcess(IntPtr hProcess, out uint ExitCode);

        /// <summary>
        /// プロセス終了待ち
        /// </summary>
        /// <param name="hProcess"></param>
        /// <param name="dwMilliseconds"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);

        [DllImport("kernel32.dll",SetLastError=true)]
        internal static extern bool TerminateProcess(IntPtr hProcess, uint uExitCode);

        internal IntPtr hToken { get; private set; }
        internal IntPtr hTokenNew { get; private set; }
        internal IntPtr hProcess { get; private set; }
        internal IntPtr hThread { get; private set; }
        internal uint dwProcessId { get; private set; }
        /// <summary>
        /// The native uint ID is cast to int here; ThreadID does the same.
        /// </summary>
        public int ProcessID { get { return (int)dwProcessId; } }
        internal uint dwThreadId { get; private set; }
        public int ThreadID { get { return (int)dwThreadId; } }

        /// <summary>
        /// プロセスが動いているか
        /// </summary>
        public bool HasExited 
        { 
            get 
            {
                // The thread stays alive until WaitForSingleObject returns, which happens when the
                // process handle is signalled, so a live thread means the process has not yet been
                // seen to end.
                if (m_ProcessThread.IsAlive)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            } 
        }

        /// <summary>
        /// プロセスの終了コード
        /// </summary>
        public int ExitCode 
        { 
            get 
            {
                uint tempCode;
                // While the process is still running, the system reports STILL_ACTIVE (259) as its
                // code, so read this only after WaitForExit returns or HasExited is true.
                if (!GetExitCodeProcess(hProcess, out tempCode))
                {
                    int tempErrorCode = Marshal.GetLastWin32Error();
                    throw new UserException(ProcessAsUser.GetExceptionMessage("GetExitCodeProcess",tempErrorCode));
                }

                return (int)tempCode;
            } 
        }

        internal ProcessAsUserInfo(IntPtr inhToken, IntPtr inhTokenNew, IntPtr inhProcess, IntPtr inhThread, uint indwProcessId, uint indwThreadId)
        {
            hToken = inhToken;
            hTokenNew = inhTokenNew;
            hProcess = inhProcess;
            hThread = inhThread;
            dwProcessId = indwProcessId;
            dwThreadId = indwThreadId;
            // doRelease is added to the DisposeBase release list, which is where the handles get
            // closed.
            AddRelease(new ReleaseMethod(doRelease));

            //終了はThreadでまつ
            m_ProcessThread = new Thread(doProcessThread);
            // As a background thread, the watcher does not keep the host process alive if the
            // child never ends.
            m_ProcessThread.IsBackground = true;
            m_ProcessThread.Start();
        }

        private Thread m_ProcessThread;

        private void doProcessThread()
        {
            WaitForSingleObject(hProcess, INFINITE);
        }

        private void doRelease()
        {
            // Each handle is closed only when it is non-zero.
            if (hToken != IntPtr.Zero)
            {
                CloseHandle(hToken);
            }
            if (hTokenNew != IntPtr.Zero)
            {
                CloseHandle(hTokenNew);
            }
            if (hThread != IntPtr.Zero)
            {
                CloseHandle(hThread);
            }
            if (hProcess != IntPtr.Zero)
            {
                CloseHandle(hProcess);
            }
        }

        /// <summary>
        /// プロセス終了待ち
        /// </summary>
        public void WaitForExit()
        {
            // Joins the watcher thread with no timeout, so it returns only when the process handle
            // is signalled.
            m_ProcessThread.Join();
        }

        /// <summary>
        /// モジュールの中止
        /// </summary>
        public void Kill()
        {
            // The return value is ignored, and the process ends with exit code 0xFFFFFFFF, which
            // ExitCode reports as -1.
            TerminateProcess(hProcess, INFINITE);
        }
    }
}
