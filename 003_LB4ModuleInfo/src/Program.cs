/*
 * Starts the Windows Forms program: it enables visual styles, then runs Form1 with the system code
 * and this program's message resource until that form closes.
 */
using System;
using System.Windows.Forms;
using lorrevia.com.LB4.Common;

namespace LB4ModuleInfo
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(LB4Environments.SystemCD, new LB4ModuleInfoResource()));
        }
    }
}
