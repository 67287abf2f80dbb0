/*
 * Loads INI data for one file name from HTTP servers listed in BRGEnvironments, trying each host
 * in turn. doLoad pings a host, builds the file URL from port, site name and system code, and
 * hands it to doURL. doURL fetches the lines through doGetINIHttp and retries failed attempts
 * before giving up. The fetched lines go to LoadINIRecordStrings, and Exists records whether the
 * server had the file.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using System.Threading;
using System.Text;

namespace lorrevia.com.Bridge.Common
{
	public class INIHttp : INIBase
	{
		/// <summary>
		/// 演算子システム用BRG環境情報
		/// </summary>
		private BRGEnvironments m_BRGEnvironments;
		/// <summary>
		/// LLBRDF_X.INI相当ファイル名
		/// </summary>
		private string m_INIFileName;
		/// <summary>
		/// ファイルが存在確認
		/// </summary>
		private bool m_Exists;
		/// <summary>
		/// ファイルが無いときの動作
		/// true:例外 false:空ファイルとして処理(初期状態値：true)
		/// </summary>
		private bool m_ThrowFileNotFoundException;

		private const string c_ClassName = "INIHttp";

		/// <summary>
		/// 演算子システム用BRG環境情報
		/// </summary>
		public BRGEnvironments BRGEnvironments
		{
			get { return m_BRGEnvironments; }
		}
		/// <summary>
		/// INIファイル名取得
		/// </summary>
		public string INIFileName
		{
			get { return m_INIFileName; }
		}
		/// <summary>
		/// INIファイル存在フラグ取得
		/// </summary>
		public bool Exists
		{
			get { return m_Exists; }
		}
		/// <summary>
		/// ファイルが無いときの動作
		/// </summary>
		public bool ThrowFileNotFoundException
		{
			get { return m_ThrowFileNotFoundException; }
			set { m_ThrowFileNotFoundException = value; }
		}

		/// <summary>
		/// Without flags, neither a missing file nor a missing keyword throws.
		/// </summary>
		public INIHttp(BRGEnvironments inBRGEnvironments, string inFileName)
			: this(inBRGEnvironments, inFileName, false, false)
		{
		}
		public INIHttp(BRGEnvironments inBRGEnvironments, string inINIFileName, bool inThrowNotFoundException)
			: this(inBRGEnvironments, inINIFileName, inThrowNotFoundException, false)
		{
		}
		public INIHttp(BRGEnvironments inBRGEnvironments, string inINIFileName, bool inThrowFileNotFoundException, bool inThrowKeywordNotFoundException)
			: base(c_ClassName, inINIFileName, inThrowKeywordNotFoundException)
		{
			m_ThrowFileNotFoundException = inThrowFileNotFoundException;
			m_BRGEnvironments = inBRGEnvironments;
			m_INIFileName = inINIFileName;
			doLoad();
		}

		private void doLoad()
		{
			// Hosts failing the ping are skipped. The first remaining host whose doURL returns
			// true supplies the data, and a host refusing the connection moves the search on to
			// the next one.
			foreach (string mainFQDN in BRGEnvironments.INIHttpFQDNs)
			{
				PingCheck ping = new PingCheck(mainFQDN, BRGEnvironments.INIHttpTimeoutMilliseconds_Ping);
				if (ping.Check() == true)
				{
					string strURL = doGetURL(mainFQDN);
					if (doURL(strURL) == true)
						return;
				}
			}
			// Reached when no host delivered data; an empty host list is reported separately from
			// unreachable hosts.
			if (BRGEnvironments.INIHttpFQDNs.Length == 0)
				throw new UserException("INIHttp Server is not defined.");

			StringBuilder mainStringBuilder = new StringBuilder();
			mainStringBuilder.Append(BRGEnvironments.INIHttpFQDNs[0]);
			for (int loop = 1; loop < BRGEnvironments.INIHttpFQDNs.Length; loop++)
				mainStringBuilder.Append("," + BRGEnvironments.INIHttpFQDNs[loop]);
			throw new UserException("INIHttp Server is not Available." + mainStringBuilder.ToString());
		}

		private string doGetURL(string inFQDN)
		{
			StringBuilder mainStringBuilder = new StringBuilder();
			mainStringBuilder.Append(ConvertMethod.GetURIString(inFQDN, BRGEnvironments.INIHttpPort));
			mainStringBuilder.Append("/" + BRGEnvironments.INIHttpSiteName + "/" + m_BRGEnvironments.SystemCD);
			mainStringBuilder.Append("/" + m_INIFileName);
			return mainStringBuilder.ToString();
		}

		private bool doURL(string inURL)
		{
			// Any exception inside the loop causes a sleep and another attempt, including the
			// not-found UserException and parse errors from LoadINIRecordStrings. The failure is
			// rethrown, wrapped, once errorRetry exceeds INIHttpRetryCount. With a retry count of
			// 2, that is four attempts in all.
			int errorRetry = 0;
			while (true)
			{
				try
				{
					string[] recordStrings;
					GetINIHttpResultType result = doGetINIHttp(inURL, out recordStrings);
					// A refused connection is neither retried nor an error; it returns false so
					// doLoad tries the next host.
					if (result == GetINIHttpResultType.ConnectFailure)
					{
						m_Exists = false;
						return false;
					}
					if (result == GetINIHttpResultType.Success)
					{
						m_Exists = true;
					}
					else
					{
						// A 404 without the throw flag counts as loaded with no lines, so no other
						// host is tried.
						if (m_ThrowFileNotFoundException == true)
						{
							throw new UserException("INIFile Not Found!" + Environment.NewLine + inURL);
						}
						else
						{
							m_Exists = false;
							recordStrings = new string[0];
						}
					}
					LoadINIRecordStrings(recordStrings);
					return true;
				}
				catch (Exception ex)
				{
					if (errorRetry > BRGEnvironments.INIHttpRetryCount)
						throw new UserException("Http Error : " + inURL, ex);
				}
				errorRetry++;
				Thread.Sleep(BRGEnvironments.INIHttpRetryIntervalMilliseconds);
			}
		}
		/// <summary>
		/// INIHTTP実行
		/// </summary>
		/// <param name="inURL">URL</param>
		/// <param name="outRecordStrings">ファイル内容</param>
		/// <returns>取得結果(Successが正常)</returns>
		private GetINIHttpResultType doGetINIHttp(string inURL, out string[] outRecordStrings)
		{
			// Reads the response body line by line as Shift_JIS. A 404 maps to NotFound and a
			// connection failure to ConnectFailure. Any other failure, such as another HTTP status
			// or a timeout, is rethrown for doURL to retry.
			HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(inURL);
			httpWebRequest.Timeout = BRGEnvironments.INIHttpTimeoutMilliseconds_Http;
			try
			{
				using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
				{
					using (Stream sStream = httpWebResponse.GetResponseStream())
					{
						using (StreamReader sReader = new StreamReader(sStream, TextEncode.Shift_JIS))
						{
							List<string> stringList = new List<string>();
							while (true)
							{
								string readString = sReader.ReadLine();
								if (readString == null)
									break;
								stringList.Add(readString);
							}
							outRecordStrings = stringList.ToArray();
							return GetINIHttpResultType.Success;
						}
					}
				}
			}
			catch (WebException webEx)
			{
				if (webEx.Status == WebExceptionStatus.ProtocolError)
				{
					// The error response is disposed after its status is read; a protocol error
					// other than 404 falls through to the rethrow.
					using (HttpWebResponse mainWebResponse = (HttpWebResponse)webEx.Response)
					{
						if (mainWebResponse.StatusCode == HttpStatusCode.NotFound) //404 NHTTP PING TEST対策
						{
							outRecordStrings = null;
							return GetINIHttpResultType.NotFound;
						}
					}
				}
				if (webEx.Status == WebExceptionStatus.ConnectFailure)
				{
					outRecordStrings = null;
					return GetINIHttpResultType.ConnectFailure;
				}
				throw;
			}
			catch (Exception)
			{
				throw;
			}
		}
		/// <summary>
		/// ファイル再読み込み
		/// </summary>
		public void Reload()
		{
			// Runs the whole host search again; only the list rebuild inside LoadINIRecordStrings
			// holds the lock.
			doLoad();
		}
		private enum GetINIHttpResultType
		{
			/// <summary>
			/// 取得成功
			/// </summary>
			Success,
			/// <summary>
			/// ファイルなし
			/// </summary>
			NotFound,
			/// <summary>
			/// 接続失敗
			/// </summary>
			ConnectFailure,
		}
	}
}
