/*
 * Represents one outgoing webhook message stored as a single-line file under the webhook folder.
 * One constructor builds a new message and names its file from a type prefix, a fresh GUID and
 * c_FileExtension; Save then writes that file. The other constructor loads an existing file back.
 * Both the load and Save hold a WaitMutex named after the type and the lower-cased file name.
 * Afterwards the file can be renamed to the failure extension or deleted, both through
 * WebHookFilePath.
 */
using System;
using System.IO;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.UCS.Common
{
	/// <summary>
	/// WebHookファイル
	/// </summary>
	public class WebHookFile
	{
		/// <summary>
		/// 拡張子
		/// </summary>
		public const string c_FileExtension = ".ucswebhook";

		public enum WebHookTypeCode
		{
			/// <summary>
			/// Kicker
			/// </summary>
			Kicker = 100,
			/// <summary>
			/// Slack
			/// </summary>
			Slack = 200,
			/// <summary>
			/// MS Teams
			/// </summary>
			Teams = 300,
		}

		/// <summary>
		/// WebHookネットワーク送信異常時の拡張子
		/// </summary>
		public const string c_FailExtension = ".ucswebhook_error";

		public const string c_FileName_Prefix_Kicker = "K_";
		public const string c_FileName_Prefix_Slack = "S_";
		public const string c_FileName_Prefix_Teams = "T_";
		public const string c_Addr_Prefix_Kicker = "kicker.";
		public const string c_Addr_Prefix_Slack = "slack.";
		public const string c_Addr_Prefix_Teams = "teams.";

		/// <summary>
		/// Decides the type from the file name prefix after upper-casing, so "s_x" counts as Slack;
		/// any name starting with neither "K_" nor "S_" falls through to Teams.
		/// </summary>
		public static WebHookTypeCode GetWebHookTypeFromFileName(string inFileName)
		{
			string s = inFileName.ToUpper();
			if (s.StartsWith(c_FileName_Prefix_Kicker))
			{
				return WebHookTypeCode.Kicker;
			}
			if (s.StartsWith(c_FileName_Prefix_Slack))
			{
				return WebHookTypeCode.Slack;
			}
			return WebHookTypeCode.Teams;
		}

		//////////////////////////////////////////////////////////////////////

		/// <summary>
		/// WebHookフォルダのパス
		/// </summary>
		public string WebHookFolderPath
		{
			get;
			private set;
		}

		/// <summary>
		/// ファイル名
		/// </summary>
		public string WebHookFileName
		{
			get;
			private set;
		}

		public string WebHookFilePath
		{
			get
			{
				// Derived on each read, so it follows WebHookFileName after Rename2FailFile
				// changes it.
				return Path.Combine(WebHookFolderPath, WebHookFileName);
			}
		}

		/// <summary>
		/// 所有者ベースのユニークなID
		/// </summary>
		public string WebHookID
		{
			get;
			private set;
		}

		/// <summary>
		/// WebHook送信者Owner.OwnerID
		/// </summary>
		public string OwnerID
		{
			get;
			private set;
		}

		/// <summary>
		/// WebHook送信者Owner.OwnerCD
		/// </summary>
		public string OwnerCD
		{
			get;
			private set;
		}

		/// <summary>
		/// WebHook送信者Owner.OwnerName
		/// </summary>
		public string OwnerName
		{
			get;
			private set;
		}

		/// <summary>
		/// 元のメール受信設計を特定するID
		/// </summary>
		public string MailNotificationID
		{
			get;
			private set;
		}

		/// <summary>
		/// 元のメール受信設計を指すコード
		/// </summary>
		public string MailNotificationCD
		{
			get;
			private set;
		}

		/// <summary>
		/// オンデマンド通知設計を特定するID
		/// </summary>
		public string MailNotificationOnDemandID
		{
			get;
			private set;
		}

		/// <summary>
		/// 送信先
		/// </summary>
		public string ToAddr
		{
			get;
			set;
		}

		public string MessageCD
		{
			get;
			private set;
		}

		/// <summary>
		/// 件名
		/// </summary>
		public string Subject
		{
			get;
			private set;
		}

		/// <summary>
		/// メール本文 (または、Kickerメッセージ)
		/// </summary>
		public string Body
		{
			get;
			private set;
		}

		public string ConsoleID
		{
			get;
			private set;
		}

		public WebHookFile(
			string inOwnerID, 
			string inOwnerCD,
			string inOwnerName,
			string inMailNotificationID, 
			string inMailNotificationCD, 
			string inMailNotificationOnDemandID, 
			WebHookTypeCode inWebHookType,
			string inToAddr, 
			string inMessageCD,
			string inSubject, 
			string inBody,
			string inCondoleID)
		{
			// A new GUID per message makes both the final file name and the temporary file name
			// used in Save distinct per message.
			WebHookID = GUID.GetGUID();

			if (inWebHookType == WebHookTypeCode.Kicker)
			{
				WebHookFileName = c_FileName_Prefix_Kicker + WebHookID + c_FileExtension;
			}
			else
			if (inWebHookType == WebHookTypeCode.Slack)
			{
				WebHookFileName = c_FileName_Prefix_Slack + WebHookID + c_FileExtension;
			}
			else
			{
				WebHookFileName = c_FileName_Prefix_Teams + WebHookID + c_FileExtension;
			}

			// inOwnerCD must not be null because its Length is read. An empty code puts the file
			// directly in the root webhook folder. Any other code uses a per-owner subfolder,
			// which is created when missing.
			if (inOwnerCD.Length == 0)
			{
				WebHookFolderPath = INISystem.WebHookFolderPath;
			}
			else
			{
				WebHookFolderPath = Path.Combine(INISystem.WebHookFolderPath, inOwnerCD);
				if (!Directory.Exists(WebHookFolderPath))
				{
					Directory.CreateDirectory(WebHookFolderPath);
				}
			}
			
			OwnerID = inOwnerID;
			OwnerCD = inOwnerCD;
			OwnerName = inOwnerName;
			MailNotificationID = inMailNotificationID;
			MailNotificationCD = inMailNotificationCD;
			MailNotificationOnDemandID = inMailNotificationOnDemandID;
			ToAddr = inToAddr;
			MessageCD = inMessageCD;
			Subject = inSubject;
			Body = inBody;
			ConsoleID = inCondoleID;
		}

		public WebHookFile(string inFilePath)
		{
			WebHookFileName = Path.GetFileName(inFilePath);
			// The folder is what remains after cutting the file name off the end, so it keeps the
			// trailing separator, for example "D:\hooks\ABC\" from "D:\hooks\ABC\K_x.ucswebhook";
			// Path.Combine accepts that form.
			WebHookFolderPath = inFilePath.Substring(0, inFilePath.Length - WebHookFileName.Length);

			using (var theMutex = new WaitMutex(doGetMutexName()))
			{
				using (var theReader = new Bridge.Common.TextReader(inFilePath, FileShare.Read, System.Text.Encoding.UTF8))
				{
					// Only the first line is read; a file with no line at all is reported as a
					// format error.
					if (theReader.Read() == false)
					{
						throw new UserException("WebHookFile Format Error");
					}

					var theBSTRX = new BSTRX(theReader.Line, BSTRX.StringStyle.Base64Extension);

					WebHookID = theBSTRX[0];
					OwnerID = theBSTRX[1];
					OwnerCD = theBSTRX[2];
					OwnerName = theBSTRX[3];
					MailNotificationID = theBSTRX[4];
					MailNotificationCD = theBSTRX[5];
					MailNotificationOnDemandID = theBSTRX[6];
					ToAddr = theBSTRX[7];
					Subject = theBSTRX[8];
					Body = theBSTRX[9];
					// Files holding only ten columns load with an empty MessageCD and ConsoleID,
					// while Save always writes all twelve.
					if (theBSTRX.Items.Length < 11)
					{
						MessageCD = string.Empty;
					}
					else
					{
						MessageCD = theBSTRX[10];
					}
					if (theBSTRX.Items.Length < 12)
					{
						ConsoleID = string.Empty;
					}
					else
					{
						ConsoleID = theBSTRX[11];
					}
				}
			}
		}

		private string doGetMutexName()
		{
			// Lower-casing the file name makes names that differ only in case share one mutex.
			return GetType().ToString() + "." + WebHookFileName.ToLower();
		}

		/// <summary>
		/// ファイルを保存
		/// </summary>
		public void Save()
		{
			using (var theMutex = new WaitMutex(doGetMutexName()))
			{
				// The content first goes to a temporary file named after WebHookID without
				// c_FileExtension. It is moved to the final name only after the writer is closed,
				// so the final path appears with the full line already written.
				string theTemporaryFilePath = Path.Combine(WebHookFolderPath, WebHookID + ".tmp");
				using (var theWriter = new Bridge.Common.TextWriter(theTemporaryFilePath, FileShare.None, FileMode.Create, System.Text.Encoding.UTF8))
				{
					var theBSTRX = new BSTRX(12);
					theBSTRX[0] = WebHookID;
					theBSTRX[1] = OwnerID;
					theBSTRX[2] = OwnerCD;
					theBSTRX[3] = OwnerName;
					theBSTRX[4] = MailNotificationID;
					theBSTRX[5] = MailNotificationCD;
					theBSTRX[6] = MailNotificationOnDemandID;
					theBSTRX[7] = ToAddr;
					theBSTRX[8] = Subject;
					theBSTRX[9] = Body;
					theBSTRX[10] = MessageCD;
					theBSTRX[11] = ConsoleID;
					theWriter.Write(theBSTRX.Base64Extension);
				}

				// File.Move throws if a file already exists at WebHookFilePath.
				File.Move(theTemporaryFilePath, WebHookFilePath);
			}
		}

		/// <summary>
		/// ファイル名を拡張子ごと変える。
		/// </summary>
		public void Rename2FailFile()
		{
			// The FileInfo is taken before WebHookFileName changes, so it still points at the
			// current file. MoveTo then moves it to the new name, for example from
			// K_abc.ucswebhook to K_abc.ucswebhook_error, keeping the type prefix.
			var theFileInfo = new FileInfo(WebHookFilePath);
			WebHookFileName = Path.GetFileNameWithoutExtension(WebHookFileName) + c_FailExtension;
			theFileInfo.MoveTo(WebHookFilePath);
		}

		public void DeleteFile()
		{
			// Deletes whatever WebHookFilePath currently points at, which is the error file once
			// Rename2FailFile has run.
			File.Delete(WebHookFilePath);
		}

	}
}
