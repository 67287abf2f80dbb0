/*
 * Logs a Windows account on through ProcessAsUser and keeps the token, and optionally the loaded
 * profile and an environment block, until Dispose. The constructor only stores the settings and
 * registers doRelease with DisposeBase. Logon then acquires each resource in order, token first,
 * because the profile and environment calls need it. If a step fails, Logon records the error and
 * returns false, leaving whatever was already acquired for doRelease to free.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using lorrevia.com.Bridge.Common;

namespace lorrevia.com.LB4.Common
{
	/// <summary>
	/// Windowsアカウントでのログオン認証を行います。<br/>
	/// 取得したトークン、プロファイル、環境ブロックはリリース時に解放します。
	/// </summary>
	public class LogonUser : DisposeBase
	{
		#region 内部変数
		private string m_UserName;
		private string m_Password;
		private string m_Domain;
		private bool m_LoadProfile;
		private bool m_LoadEnvironment;

		private IntPtr m_Token = IntPtr.Zero;
		private ProcessAsUser.PROFILEINFO m_Profile;
		/// <summary>
		/// This flag is needed because PROFILEINFO is a struct with no null state; it tells
		/// doRelease whether UnloadUserProfile is owed.
		/// </summary>
		private bool m_ProfileLoaded = false;
		private IntPtr m_Environment = IntPtr.Zero;
		#endregion

		#region プロパティ
		/// <summary>
		/// Logon で発生したエラーを取得します。
		/// </summary>
		public Win32Exception Win32Exception { get; private set; }
		#endregion

		#region コンストラクタ
		/// <summary>
		/// アカウント情報を指定するコンストラクタです。
		/// </summary>
		/// <param name="inUserName">ユーザー名</param>
		/// <param name="inPassword">パスワード</param>
		/// <param name="inDomain">ドメイン(空の場合はローカルアカウント)</param>
		/// <param name="inLoadProfile">プロファイルをロードするか</param>
		/// <param name="inLoadEnvironment">環境変数をロードするか</param>
		public LogonUser(string inUserName, string inPassword, string inDomain, bool inLoadProfile, bool inLoadEnvironment)
		{
			AddRelease(doRelease);

			m_UserName = inUserName;
			m_Password = inPassword;
			m_Domain = inDomain;
			m_LoadProfile = inLoadProfile;
			m_LoadEnvironment = inLoadEnvironment;
		}
		#endregion

		#region メソッド
		/// <summary>
		/// ログオン認証を行います。
		/// </summary>
		/// <returns>成功時 true。失敗時は false を返し、Win32Exception にエラーを設定します。</returns>
		public bool Logon()
		{
			// A null or empty domain becomes ".", which LogonUser treats as the local account
			// database.
			string domain = string.IsNullOrEmpty(m_Domain) ? "." : m_Domain;

			if (!ProcessAsUser.LogonUser(m_UserName, domain, m_Password, ProcessAsUser.LOGON32_LOGON_INTERACTIVE, ProcessAsUser.LOGON32_PROVIDER_DEFAULT, ref m_Token))
			{
				Win32Exception = new Win32Exception(Marshal.GetLastWin32Error());
				return false;
			}

			if (m_LoadProfile)
			{
				m_Profile = new ProcessAsUser.PROFILEINFO();
				// LoadUserProfile requires dwSize to hold the struct size before the call; it
				// fills hProfile, which doRelease later passes back.
				m_Profile.dwSize = (uint)Marshal.SizeOf(m_Profile);
				m_Profile.lpUserName = m_UserName;
				if (!ProcessAsUser.LoadUserProfile(m_Token, ref m_Profile))
				{
					Win32Exception = new Win32Exception(Marshal.GetLastWin32Error());
					return false;
				}
				m_ProfileLoaded = true;
			}

			if (m_LoadEnvironment)
			{
				if (!ProcessAsUser.CreateEnvironmentBlock(out m_Environment, m_Token, false))
				{
					Win32Exception = new Win32Exception(Marshal.GetLastWin32Error());
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// リリース。
		/// </summary>
		private void doRelease()
		{
			// Resources are freed in the reverse order of Logon, and the token is closed last
			// because UnloadUserProfile still uses it.
			if (m_Environment != IntPtr.Zero)
			{
				ProcessAsUser.DestroyEnvironmentBlock(m_Environment);
				m_Environment = IntPtr.Zero;
			}
			if (m_ProfileLoaded)
			{
				ProcessAsUser.UnloadUserProfile(m_Token, m_Profile.hProfile);
				m_ProfileLoaded = false;
			}
			if (m_Token != IntPtr.Zero)
			{
				ProcessAsUser.CloseHandle(m_Token);
				m_Token = IntPtr.Zero;
			}
		}
		#endregion
	}
}
