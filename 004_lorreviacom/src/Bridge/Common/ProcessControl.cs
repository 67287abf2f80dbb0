using System.Diagnostics;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// プロセス実行クラス
	/// 標準機能の位置情報保持ができないため実装
	/// </summary>
	public class ProcessControl : ProcessControlBase 
	{
		/// <summary>
		/// プロセスを起動する
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcess(string inExePath)
		{
			return CreateProcess(inExePath, string.Empty);
		}

		/// <summary>
		/// プロセスを起動する
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcess(string inExePath, string inArgument)
		{
			ProcessControl iProcessControl = new ProcessControl(inExePath, inArgument);
			iProcessControl.Start();
			return iProcessControl.Process;
		}

		/// <summary>
		/// プロセスを起動する
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		/// <param name="inUserName">ユーザー名</param>
		/// <param name="inPassword">パスワード</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inPassword)
		{
			// Passing a null domain leaves domain resolution to the platform, so the user name
			// alone identifies the account.
			return CreateProcess(inExePath, inArgument, inUserName, null, inPassword);
		}

		/// <summary>
		/// プロセスを起動する
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		/// <param name="inUserName">ユーザー名</param>
		/// <param name="inDomain">ドメイン</param>
		/// <param name="inPassword">パスワード</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcess(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword)
		{
			ProcessControl iProcessControl = new ProcessControl(inExePath, inArgument);
			iProcessControl.SetUserInfo(inUserName, inDomain, inPassword);
			iProcessControl.Start();
			return iProcessControl.Process;
		}

		/// <summary>
		/// プロセスを起動する
		/// (プロセスの終了まで待機する)
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcessWithWait(string inExePath)
		{
			return CreateProcessWithWait(inExePath, string.Empty);
		}

		/// <summary>
		/// プロセスを起動する
		/// (プロセスの終了まで待機する)
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcessWithWait(string inExePath, string inArgument)
		{
			ProcessControl iProcessControl = new ProcessControl(inExePath, inArgument);
			iProcessControl.Start();
			// This blocks until the started process exits, and the returned Process can then be
			// asked for its exit code.
			iProcessControl.Wait();
			return iProcessControl.Process;
		}

		/// <summary>
		/// プロセスを起動する
		/// (プロセスの終了まで待機する)
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		/// <param name="inUserName">ユーザー名</param>
		/// <param name="inPassword">パスワード</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inPassword)
		{
			return CreateProcessWithWait(inExePath, inArgument, inUserName, null, inPassword);
		}

		/// <summary>
		/// プロセスを起動する
		/// (プロセスの終了まで待機する)
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		/// <param name="inUserName">ユーザー名</param>
		/// <param name="inDomain">ドメイン</param>
		/// <param name="inPassword">パスワード</param>
		/// <returns>起動したプロセス</returns>
		public static Process CreateProcessWithWait(string inExePath, string inArgument, string inUserName, string inDomain, string inPassword)
		{
			ProcessControl iProcessControl = new ProcessControl(inExePath, inArgument);
			iProcessControl.SetUserInfo(inUserName, inDomain, inPassword);
			iProcessControl.Start();
			iProcessControl.Wait();
			return iProcessControl.Process;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		public ProcessControl(string inExePath)
			:
			base(inExePath)
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inExePath">実行ファイルのパス</param>
		/// <param name="inArgument">引数</param>
		public ProcessControl(string inExePath, string inArgument)
			:
			base(inExePath, inArgument)
		{
		}

		/// <summary>
		/// 標準のProcessStartInfoを作成する
		/// </summary>
		/// <returns></returns>
		protected override ProcessStartInfo GetStartInfo(string inExePath, string inArgument)
		{
			// Turning off shell execution lets a user name and password take effect and keeps the
			// window hidden. Without it, ProcessStartInfo rejects the credentials.
			return new ProcessStartInfo(inExePath, inArgument) { CreateNoWindow = true, UseShellExecute = false };
		}
	}
}
