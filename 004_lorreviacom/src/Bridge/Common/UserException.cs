/*
 * Defines an application exception with message-only and inner-exception constructors, plus static
 * helpers that turn any exception into log text. GetExceptionMessage writes one banner block per
 * exception in the InnerException chain, with an optional thread name, a short message, the
 * throwing method, and the exception's ToString. The short message comes from
 * GetExceptionSimpleMessage, which chooses a formatter by type (SQL, Web, Socket, SMTP, Aggregate
 * or other) and also follows the inner chain. Inner exceptions therefore appear both nested in
 * each Message section and as blocks of their own.
 */
using System;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.Mail;
using lorrevia.com.Bridge.Common;

namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// ユーザが指定した制限の範囲でアプリケーションで生成できる例外です。
	/// </summary>
	public class UserException : Exception
	{
		/// <summary>
		/// Separates an exception's short message from that of its inner exception.
		/// </summary>
		private const string c_Bar = "----------------------------------------";

		/// <summary>
		/// 指定されたエラー メッセージを使用して、
		/// UserExceptionクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="inMessage">例外の原因を説明するメッセージ</param>
		public UserException(string inMessage) : base(inMessage) {}

		/// <summary>
		/// 指定されたエラー メッセージと、この例外の原因となった
		/// 内部例外への参照を使用して、
		/// UserExceptionクラスの新しいインスタンスを初期化する。
		/// </summary>
		/// <param name="inMessage">例外の原因を説明するメッセージ</param>
		/// <param name="inException">現在の例外原因である例外</param>
		public UserException(string inMessage, Exception inException) : base(inMessage, inException) {}

		/// <summary>
		/// 指定された System.Exception の詳細情報（発生した throw 文の位置、呼出し側の Call Stack 等）を合わせて、
		/// 文字列を取得する。
		/// </summary>
		/// <param name="inException">文字列を生成するExceptionオブジェクト</param>
		/// <returns>Exceptionから作成された文字列</returns>
		public static string GetExceptionMessage(Exception inException)
		{
			// An empty thread name leaves out the Thread Name section.
			return GetExceptionMessage(inException, string.Empty);
		}

		/// <summary>
		/// 指定された System.Exception の詳細情報（発生した throw 文の位置、呼出し側の Call Stack 等）を合わせて、
		/// 文字列を取得する。
		/// </summary>
		/// <param name="inException">文字列を生成するExceptionオブジェクト</param>
		/// <param name="inThreadName">Threadの名前</param>
		/// <returns>Exceptionから作成された文字列</returns>
		public static string GetExceptionMessage(Exception inException, string inThreadName)
		{
			StringBuilder aBuilder = new StringBuilder();
			doGetExceptionMessage(inException, inThreadName, aBuilder);
			return aBuilder.ToString();
		}

		private static void doGetExceptionMessage(Exception inException, string inThreadName, StringBuilder inStringBuilder)
		{
			inStringBuilder.Append("Exception Start ---------------------------------------->>" + System.Environment.NewLine);
			// inThreadName must be non-null, because its Length is read.
			if (0 != inThreadName.Length)
			{
				inStringBuilder.Append("【Thread Name】" + System.Environment.NewLine + inThreadName + System.Environment.NewLine);
			}
			inStringBuilder.Append("【Message】" + System.Environment.NewLine + GetExceptionSimpleMessage(inException) + System.Environment.NewLine);
			inStringBuilder.Append("【Exception Point】" + System.Environment.NewLine + GetExceptionPoint(inException) + System.Environment.NewLine);
			// Exception.ToString already includes the stack trace and the inner exceptions, so the
			// Description section repeats inner details that later blocks also show.
			inStringBuilder.Append("【Description】" + System.Environment.NewLine + inException.ToString());
			inStringBuilder.Append(System.Environment.NewLine + System.Environment.NewLine + "Exception Ended <<----------------------------------------" + System.Environment.NewLine);

			// Each inner level adds a blank line and one more full block, using the same thread
			// name, so a chain of three exceptions gives three blocks.
			if (null != inException.InnerException)
			{
				inStringBuilder.Append(System.Environment.NewLine);
				doGetExceptionMessage(inException.InnerException, inThreadName, inStringBuilder);
			}
		}

		/// <summary>
		/// .NET Framework クラスライブラリ内で発生した代表的な例外に対してハンドルします。
		/// </summary>
		/// <param name="inException">現在の例外原因である例外</param>
		/// <returns>例外によって、ちょっぴり詳細情報を加えられた文字情報。</returns>
		public static string GetExceptionSimpleMessage(Exception inException)
		{
			try
			{
				// AggregateException returns early, so its InnerException is not appended after
				// c_Bar; each item in InnerExceptions is listed instead.
				if (inException is AggregateException)
				{
					return GetAggregateErrorMessage((AggregateException)inException);
				}

				StringBuilder aBuilder = new StringBuilder();
				if (inException is System.Data.SqlClient.SqlException)
				{
					aBuilder.Append(GetSQLErrorMessage((System.Data.SqlClient.SqlException)inException));
				}
				else if (inException is WebException)
				{
					aBuilder.Append(GetWebErrorMessage((WebException)inException));
				}
				else if (inException is SocketException)
				{
					aBuilder.Append(GetSocketErrorMessage((SocketException)inException));
				}
				else if (inException is SmtpException)
				{
					aBuilder.Append(GetSMTPErrorMessage((SmtpException)inException));
				}
				else
				{
					aBuilder.Append(GetOtherErrorMessage(inException));
				}

				// The inner message is formatted in the same way, so deeper levels are each
				// separated by another c_Bar line.
				if (null != inException.InnerException)
				{
					aBuilder.Append(c_Bar + System.Environment.NewLine);
					aBuilder.Append(GetExceptionSimpleMessage(inException.InnerException));
				}

				return aBuilder.ToString();
			}
			catch
			{
				// If a formatter throws, for example on a failed cast or a null member, the result
				// falls back to the plain Message.
				return inException.Message;
			}
		}

		/// <summary>
		/// SQLServerクラスライブラリ内で発生した例外に対してハンドルします。
		/// </summary>
		/// <param name="inSqlException">現在の例外原因である例外</param>
		/// <returns>例外によって、ちょっぴり詳細情報を加えられた文字情報。</returns>
		public static string GetSQLErrorMessage(System.Data.SqlClient.SqlException inSqlException)
		{
			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append("SqlException Occurred." + System.Environment.NewLine);
			// The ErrorCode HRESULT is shown as text from HRESULT2HexString.
			aBuilder.Append("ErrorCode:" + HRESULT2HexString(inSqlException.ErrorCode) + System.Environment.NewLine);
			// Each SqlError in the collection gets its own block, with a blank line before it.
			foreach (System.Data.SqlClient.SqlError aError in inSqlException.Errors)
			{
				aBuilder.Append(System.Environment.NewLine);
				aBuilder.Append("Class     : " + aError.Class.ToString() + System.Environment.NewLine);
				aBuilder.Append("LineNumber: " + aError.LineNumber.ToString() + System.Environment.NewLine);
				aBuilder.Append("Number    : " + aError.Number.ToString() + System.Environment.NewLine);
				aBuilder.Append("Procedure : " + GetandCheck(aError.Procedure) + System.Environment.NewLine);
				aBuilder.Append("Server    : " + GetandCheck(aError.Server) + System.Environment.NewLine);
				aBuilder.Append("Source    : " + GetandCheck(aError.Source) + System.Environment.NewLine);
				aBuilder.Append("State     : " + aError.State.ToString() + System.Environment.NewLine);
				aBuilder.Append("Message   : " + GetandCheck(aError.Message) + System.Environment.NewLine);
			}

			return aBuilder.ToString();
		}

		private static string GetandCheck(string inString)
		{
			// Null text fields are shown as (null).
			if (null == inString) return "(null)";
			return inString;
		}

		/// <summary>
		/// System.Net.WebRequest および
		/// System.Net.WebResponse クラスを使用した通信で発生した WebException に対してハンドルします。
		/// </summary>
		/// <param name="inWebException">現在の例外原因である例外</param>
		/// <returns>WebExceptionによって、ちょっぴり詳細情報を加えられた文字情報。</returns>
		public static string GetWebErrorMessage(WebException inWebException)
		{
			// Only ProtocolError carries a server response, so any other status returns Message
			// alone.
			if (WebExceptionStatus.ProtocolError != inWebException.Status)
			{
				return inWebException.Message;
			}

			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append("WebException Occurred." + System.Environment.NewLine);
			// The response is cast to HttpWebResponse; if the cast fails, the caller's catch falls
			// back to Message.
			HttpWebResponse aHttpWebResponse = (HttpWebResponse)inWebException.Response;
			aBuilder.Append("URL        : " + aHttpWebResponse.ResponseUri.ToString() + System.Environment.NewLine);
			// The status code is written as its number, so NotFound gives 404.
			aBuilder.Append("Status     : " + ((int)aHttpWebResponse.StatusCode).ToString() + System.Environment.NewLine);
			aBuilder.Append("Description: " + aHttpWebResponse.StatusDescription);
			return aBuilder.ToString();
		}

		/// <summary>
		/// ソケットのエラーで発生した
		/// SocketException例外に対してハンドルします。
		/// </summary>
		/// <param name="inSocketException">現在の例外原因である例外</param>
		/// <returns>SocketExceptionによって、ちょっぴり詳細情報を加えられた文字情報。</returns>
		public static string GetSocketErrorMessage(SocketException inSocketException)
		{
			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append("SocketException Occurred." + System.Environment.NewLine);
			aBuilder.Append("Socket Error Code: " + inSocketException.SocketErrorCode.ToString() + System.Environment.NewLine);
			aBuilder.Append("Native Error Code: " + inSocketException.NativeErrorCode.ToString() + System.Environment.NewLine);
			aBuilder.Append("Message          : " + inSocketException.Message + System.Environment.NewLine);
			return aBuilder.ToString();
		}

		/// <summary>
		/// System.Net.Mail.SmtpClient によってスローされる
		/// SmtpExceptionで発生した例外
		/// </summary>
		/// <param name="inSmtpException">現在の例外原因である例外</param>
		/// <returns>SmtpExceptionによって、ちょっぴり詳細情報を加えられた文字情報。</returns>
		public static string GetSMTPErrorMessage(SmtpException inSmtpException)
		{
			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append("SmtpException Occurred." + System.Environment.NewLine);
			aBuilder.Append("Status Code: " + inSmtpException.StatusCode.ToString() + System.Environment.NewLine);
			aBuilder.Append("Message    : " + inSmtpException.Message + System.Environment.NewLine);
			return aBuilder.ToString();
		}

		/// <summary>
		/// 1 つまたは複数のエラーが発生した
		/// AggregateException 例外
		/// </summary>
		/// <param name="inAggregateException">現在の例外原因である例外</param>
		/// <returns>AggregateExceptionによって、ちょっぴり詳細情報を加えられた文字情報。</returns>
		public static string GetAggregateErrorMessage(AggregateException inAggregateException)
		{
			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append("AggregateException Occurred." + System.Environment.NewLine);
			int i = 0;
			foreach (Exception aException in inAggregateException.InnerExceptions)
			{
				i++;
				// Items are numbered from one in three digits, so the first is #001 and the
				// twelfth is #012.
				aBuilder.Append("------- Aggregate #" + i.ToString("000") + " ------------" + System.Environment.NewLine);
				// Each item is formatted in full, including its own inner chain or nested
				// aggregate.
				aBuilder.Append(GetExceptionSimpleMessage(aException));
			}
			return aBuilder.ToString();
		}

		/// <summary>
		/// その他（個別ハンドリング未対応の）将来的なハンドリング対応の為の箱
		/// </summary>
		/// <param name="inException">現在の例外原因である例外</param>
		/// <returns>inExceptionによって文字情報</returns>
		public static string GetOtherErrorMessage(Exception inException)
		{
			StringBuilder aBuilder = new StringBuilder();
			aBuilder.Append(inException.Message + System.Environment.NewLine);
			return aBuilder.ToString();
		}

		private static string GetExceptionPoint(Exception inException)
		{
			try
			{
				StringBuilder aBuilder = new StringBuilder();
				// TargetSite is null for an exception that was never thrown, and then the catch
				// returns the placeholder text.
				aBuilder.Append(inException.TargetSite.Name);
				if (inException.TargetSite.IsStatic)
				{
					aBuilder.Append("(Static)");
				}
				// The result looks like MethodName(Static)/Namespace.TypeName, and the static mark
				// is left out for instance methods.
				aBuilder.Append("/" + inException.TargetSite.ReflectedType.FullName);
				return aBuilder.ToString();
			}
			catch
			{
				return "--- ExceptionPoint Error ---";
			}
		}

		/// <summary>
		/// int型のHRESULT値を16進数文字表現に変換する
		/// </summary>
		/// <param name="inHResult">HRESULT値</param>
		/// <returns>16進数文字表現</returns>
		public static String HRESULT2HexString(int inHResult)
		{
			// The value goes through ConvertMethod.Int2BigEndianBytes and then Byte2HexString, and
			// 0x is put in front.
			return "0x" + ConvertMethod.Byte2HexString(ConvertMethod.Int2BigEndianBytes(inHResult));
		}
	}
}
