using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Threading;
using System.IO;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// System.Diagnostics.Process クラスを拡張
	/// 標準出力データと、エラー出力データをリダイレクトして、取得する
	/// </summary>
	/// <code><![CDATA[
	/// ProcessRedirect aProcess = new ProcessRedirect();
	/// aProcess.StartInfo.FileName = @"cmd.exe";
	/// aProcess.StartInfo.Arguments = @"/c ping 127.0.0.1";
	/// aProcess.TimeoutMilliseconds = 1000 * 60;		//  制限時間 60秒（超過時は強制終了）
	/// aProcess.Start();
	/// Console.WriteLine(aProcess.StandardOutputMessage);
	/// Console.WriteLine(aProcess.StandardErrorMessage);
	/// ]]></code>
	public class ProcessRedirect : Process
	{
		private string m_StandardOutput;
		private string m_StandardError;

		/// <summary>
		/// プロセスが終了するまでの待ち時間（ミリ秒）。
		/// -1の場合は無制限；
		/// </summary>
		public int TimeoutMilliseconds { get; set; }

		/// <summary>
		/// UseShellExecute は false, CreateNoWindow は true、RedirectStandardOutput は true。
		/// （例外：RedirectStandardOutput及び、RedirectStandardError共にfalseの場合、繰返し相性が悪い）
		/// </summary>
		public bool RedirectStandardOutput { get; set; }

		/// <summary>
		/// 実行結果の標準出力ストリーム。
		/// 拡張子cmdファイル実行時などで、出力がなくても不定期に改行が１つ出力される。
		/// </summary>
		public string StandardOutputMessage { get; private set; }

		/// <summary>
		/// 実行結果の標準出力ストリームを改行で分割して string[] にセットしている。
		/// 文字のない行は string.Empty がセットされる。
		/// 例えば ABC\r\n\r\n\r\nDEF\r\n\r\n の場合、末尾の改行は除去されるため ABC、string.Empty ２つ、DEF をセットする。
		/// </summary>
		public string[] StandardOutputStrings { get; private set; }

		/// <summary>
		/// UseShellExecute は false, CreateNoWindow は true、RedirectStandardError は true。
		/// </summary>
		public bool RedirectStandardError { get; set; }

		/// <summary>
		/// 実行結果のエラーストリーム。
		/// </summary>
		public string StandardErrorMessage { get; private set; }

		/// <summary>
		/// 実行結果のエラーストリームを改行で分割して string[] にセットしている。
		/// 文字のない行は string.Empty がセットされる。
		/// 例えば ABC\r\n\r\n\r\nDEF\r\n\r\n の場合、末尾の改行は除去されるため ABC、string.Empty ２つ、DEF をセットする。
		/// </summary>
		public string[] StandardErrorStrings { get; private set; }
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ProcessRedirect()
		{
			RedirectStandardOutput = true;
			RedirectStandardError = true;
			// 初期設定：制限時間なし
			TimeoutMilliseconds = -1;
		}
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="inRedirectStandardOutput">RedirectStandardOutput 初期値</param>
		/// <param name="inRedirectStandardError">RedirectStandardError 初期値</param>
		public ProcessRedirect(bool inRedirectStandardOutput, bool inRedirectStandardError)
		{
			RedirectStandardOutput = inRedirectStandardOutput;
			RedirectStandardError = inRedirectStandardError;
			// 初期設定：制限時間なし
			TimeoutMilliseconds = -1;
		}
		/// <summary>
		/// UseShellExecute は false, CreateNoWindow は true 固定。
		/// RedirectStandardOutput 及び、RedirectStandardError共にfalseの場合、繰返し相性が悪い。
		/// ProcessInfo.FileName を実行。
		/// </summary>
		public bool Start()
		{
			StandardOutputMessage = string.Empty;
			StandardOutputStrings = new string[0];
			m_StandardOutput = null;
			StandardErrorMessage = string.Empty;
			StandardErrorStrings = new string[0];
			m_StandardError = null;
			// Redirection requires UseShellExecute false; the base StartInfo flags are taken from
			// this class's properties on every start.
			StartInfo.UseShellExecute = false;
			StartInfo.CreateNoWindow = true;
			StartInfo.RedirectStandardOutput = RedirectStandardOutput;
			StartInfo.RedirectStandardError = RedirectStandardError;

			// The base result is returned unchanged; output reading below assumes the process
			// actually started.
			bool aResult = base.Start();

			Thread aOutputThread = null;
			Thread aErrorThread = null;
			if (RedirectStandardOutput)
			{
				// Stdout and stderr are drained on their own threads, so the timeout below applies
				// while the child still holds them open; reading both in turn could block when the
				// unread pipe's buffer fills and the child waits.
				aOutputThread = new Thread(doRedirectStandardOutput);
				aOutputThread.Start(StandardOutput);
				if (RedirectStandardError)
				{
					aErrorThread = new Thread(doRedirectStandardError);
					aErrorThread.Start(StandardError);
				}
			}
			else if (RedirectStandardError)
			{
				m_StandardError = StandardError.ReadToEnd();
			}

			// Waits with the timeout and kills on expiry; results are assembled afterwards, even
			// for a killed process.
			doWaitProcess();
			if (aOutputThread != null) aOutputThread.Join();
			if (aErrorThread != null) aErrorThread.Join();

			if (RedirectStandardOutput)
			{
				if (null != m_StandardOutput)
				{
					StandardOutputStrings = doConvert2Strings(m_StandardOutput);
					// 取得した文字列を再編成する。
					StandardOutputMessage = doConvert2String(StandardOutputStrings);
				}
			}
			if (RedirectStandardError)
			{
				if (null != m_StandardError)
				{
					StandardErrorStrings = doConvert2Strings(m_StandardError);
					// 取得した文字列を再編成する。
					StandardErrorMessage = doConvert2String(StandardErrorStrings);
				}
			}
			return aResult;
		}

		private void doWaitProcess()
		{
			if (WaitForExit(TimeoutMilliseconds))
			{
				return;
			}

			try
			{
				// Kill on an already exited process raises InvalidOperationException, which is
				// ignored below.
				Kill();
				WaitForExit();
			}
			catch (InvalidOperationException)
			{
				// 指定したプロセスが既に終了済みの場合は無視する。
			}
			catch
			{
				throw;
			}
		}

		private void doRedirectStandardOutput(object inStreamReader)
		{
			m_StandardOutput = ((StreamReader)inStreamReader).ReadToEnd();
		}

		private void doRedirectStandardError(object inStreamReader)
		{
			m_StandardError = ((StreamReader)inStreamReader).ReadToEnd();
		}

		private static string[] doConvert2Strings(string inString) 
		{
			if (inString.Length == 0) return new string[0];

			// CRLF, lone CR and LF all become a single LF before splitting.
			string workString = inString.Replace(Environment.NewLine, "\n");
			workString = workString.Replace("\r", "\n");

			List<string> aList		= new List<string>();
			List<string> aEmptyList	= new List<string>();
			StringBuilder workBuilder = new StringBuilder();
			for (int i = 0; i < workString.Length; i++)
			{
				if (workString.Substring(i, 1) == "\n")
				{
					// Empty lines are held back and added only when a later non-empty line
					// follows, so trailing blank lines are dropped; e.g. "A\n\n\nB\n\n" gives A,
					// "", "", B.
					if (workBuilder.Length == 0)
					{
						aEmptyList.Add(string.Empty);
					}
					else
					{
						aList.AddRange(aEmptyList);
						aList.Add(workBuilder.ToString());
						workBuilder.Clear();
						aEmptyList.Clear();
					}
				}
				else
				{
					workBuilder.Append(workString.Substring(i, 1));
				}
			}

			if (workBuilder.Length != 0)
			{
				aList.AddRange(aEmptyList);
				aList.Add(workBuilder.ToString());
			}
			return aList.ToArray();
		}

		private static string doConvert2String(string[] inStandardStrings) 
		{
			if (inStandardStrings.Length == 0) return string.Empty;

			StringBuilder aBuilder = new StringBuilder();
			foreach (string aString in inStandardStrings)
			{
				// Rebuilt text uses the platform newline after every line, including the last.
				aBuilder.Append(aString + Environment.NewLine);
			}
			return aBuilder.ToString();
		}
	}
}
