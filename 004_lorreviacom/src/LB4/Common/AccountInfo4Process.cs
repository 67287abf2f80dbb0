/*
 * Extends AccountInfo with an identifier, a task code and flags for loading the user profile and
 * environment, used when running a process under a given account. EncodeString packs seven fields
 * into a BSTRX Base64Extension string and passes it through the base Encode; the string
 * constructor reverses this. Logon builds a LogonUser from the credentials and flags. Both
 * constructors register a release callback that disposes that LogonUser.
 */
namespace lorrevia.com.LB4.Common {
	using System;
	using System.Management;
	
	using lorrevia.com.Bridge.Common;
	
	/// <summary>
	/// プロセス設定に使用するアカウント情報です。<br/>
	/// </summary>
	public class AccountInfo4Process : AccountInfo {
		#region 内部変数
		private LogonUser m_LogonUser;
		/// <summary>
		/// The default constructor assigns a new GUID; decoding takes the value from slot 0, so the
		/// identifier survives an encode and decode.
		/// </summary>
		private string m_ID;
		private bool m_LoadProfile;
		private bool m_LoadEnvironment;
		private string m_TaskCD;
		#endregion /* 内部変数 */

		#region プロパティ
		/// <summary>
		/// ログオンユーザーのオブジェクトへの参照を取得します。
		/// </summary>
		public LogonUser LogonUser {
			get {
				return m_LogonUser;
			}
		}

		/// <summary>
		/// ログオン認証を行います。
		/// </summary>
		/// <returns>ログオンが成功した場合は true を返します。</returns>
		public bool Logon() {
			// Each call creates a new LogonUser, so flags changed after a Logon apply only to the
			// next one.
			m_LogonUser = new LogonUser(UserName, Password, Domain, LoadProfile, LoadEnvironment);
			return m_LogonUser.Logon();
		}
			
		/// <summary>
		/// Logon メソッド実行で発生したエラーメッセージを取得します。
		/// </summary>
		public string LogonErrorMessage {
			get {
				// Logon must be called first; before that m_LogonUser is null and this throws.
				return m_LogonUser.Win32Exception.Message;
			}
		}

		/// <summary>
		/// プロファイルをロードするかどうかを取得します。または設定します。
		/// </summary>
		public bool LoadProfile {
			get {
				return m_LoadProfile;
			}
			set {
				if (m_LoadProfile == value) return;
				m_LoadProfile = value;
			}
		}

		/// <summary>
		/// 環境変数をロードするかどうかを取得します。または設定します。
		/// </summary>
		public bool LoadEnvironment {
			get {
				return m_LoadEnvironment;
			}
			set {
				if (m_LoadEnvironment == value) return;
				m_LoadEnvironment = value;
			}
		}

		/// <summary>
		/// タスクコードを取得します。すべて大文字で取得します。または設定します。
		/// </summary>
		public string TaskCD {
			get {
				return m_TaskCD;
			}
			set {
				// Values are trimmed and upper-cased, so " job1 " is stored as "JOB1"; a null
				// value throws.
				string temp = value.Trim().ToUpper();
				if (m_TaskCD == temp) return;
				m_TaskCD = temp;
			}
		}

		/// <summary>
		/// アカウント情報をコードで取得または設定します。
		/// </summary>
		public override string EncodeString {
			get {
				BSTRX bstr = new BSTRX(7);
				// The slot order is the stored format and must match the setter below;
				// LoadEnvironment sits at slot 6.
				bstr[0] = m_ID;
				bstr[1] = TaskCD;
				bstr[2] = LoadProfile.ToString();
				bstr[3] = UserName;
				bstr[4] = Password;
				bstr[5] = Domain;
				bstr[6] = LoadEnvironment.ToString();
				return Encode(bstr.Base64Extension);
			}
			protected set {
				string t_Value = Decode(value);
				BSTRX bstr = new BSTRX(t_Value, BSTRX.StringStyle.Base64Extension);
				m_ID = bstr[0];
				// Fields are assigned directly, so a decoded task code skips the trimming and
				// upper-casing done by the TaskCD setter.
				m_TaskCD = bstr[1];
				m_LoadProfile = bool.Parse(bstr[2]);
				m_UserName = bstr[3];
				m_Password = bstr[4];
				m_Domain = bstr[5];
				// A string with only six slots decodes with LoadEnvironment false, although new
				// instances default it to true.
				if (bstr.Items.Length < 7) {
					m_LoadEnvironment = false;
				} else {
					m_LoadEnvironment = bool.Parse(bstr[6]);
				}
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 内部で使用するコンストラクタです。
		/// </summary>
		public AccountInfo4Process() : base(null) {
			// Registers doRelease so the LogonUser is disposed when this object is released.
			this.AddRelease(doRelease);
			this.m_ID = GUID.GetGUID();
			this.m_TaskCD = string.Empty;
			this.m_LoadProfile = true;
			this.m_LoadEnvironment = true;
			return;
		}

		/// <summary>
		/// AccountInfo が暗号化された文字列から、アカウント情報を取得するコストラクタです。
		/// </summary>
		/// <param name="inEncodeString">AccountInfo の暗号化プロパティの文字列</param>
		public AccountInfo4Process(string inEncodeString) : base(null) {
			this.AddRelease(doRelease);
			// Every field comes from the decoded string; bad boolean text makes bool.Parse throw
			// here.
			this.EncodeString = inEncodeString;
			return;
		}
		#endregion /* コンストラクタ */

		#region 内部メソッド
		/// <summary>
		/// オブジェクトのリリースを行います。
		/// </summary>
		private void doRelease() {
			if (m_LogonUser != null)
				m_LogonUser.Dispose();

			return;
		}
		#endregion
	} // class AccountInfo4Process
} // namespace lorrevia.com.LB4.Common
