/*
 * Builds a registry path under Software and Bridge from a system code and an optional module code,
 * then opens the key for that path on first use of RegistryKey and keeps it in a field. The key
 * comes from CurrentUser or LocalMachine, and LocalMachine is opened writable only when UseWrite
 * is set. The constructor registers doRelease through AddRelease, and doRelease closes the cached
 * key and clears the field.
 */
using Microsoft.Win32;
using System.Text;
using lorrevia.com.Bridge.Common;


namespace lorrevia.com.Bridge.Common
{
	/// <summary>
	/// Bridgeレジストリアクセス基本クラス。
	/// Bridge直下のレジストリアクセス時、共通システム時使用可能。
	/// </summary>
	public class RegBase : DisposeBase
	{
		/// <summary>
		/// レジストリ種別コード列挙型
		/// </summary>
		public enum RegTypeCode
		{
			/// <summary>
			/// LocalMachine
			/// </summary>
			Machine,

			/// <summary>
			/// CurrentUser
			/// </summary>
			User,
		}

		/// <summary>
		/// All five fields are set once in the constructor and have no setters; only m_RegistryKey
		/// changes later, when it is opened and released.
		/// </summary>
		private RegTypeCode		m_RegType;
		private string			m_SystemCD;
		private string			m_ModuleCD;
		private bool			m_UseWrite;
		private RegistryKey		m_RegistryKey;

		#region 公開プロパティー

		/// <summary>
		/// レジストリ種別プロパティー
		/// </summary>
		public RegTypeCode RegType
		{
			get { return m_RegType; }
		}

		/// <summary>
		/// システムコード
		/// </summary>
		public string SystemCD
		{
			get { return m_SystemCD; }
		}

		/// <summary>
		/// モジュールコード
		/// </summary>
		public string ModuleCD
		{
			get { return m_ModuleCD; }
		}

		/// <summary>
		/// 書き込みアクセス可能プロパティー
		/// </summary>
		public bool UseWrite
		{
			get { return m_UseWrite; }
		}

		/// <summary>
		/// レジストリ path 文字列
		/// </summary>
		public string Path
		{
			get
			{
				StringBuilder aWork = new StringBuilder();
				aWork.Append("Software");
				aWork.Append(Constants.RegistrySeparator);
				aWork.Append("Bridge");
				// The module code is added only under a non-empty system code. For example, system
				// "A" and module "B" give Software, Bridge, A, B joined by
				// Constants.RegistrySeparator, while an empty system code gives just Software and
				// Bridge and ignores the module code. Both codes must be non-null, because their
				// Length is read.
				if (0 != m_SystemCD.Length)
				{
					aWork.Append(Constants.RegistrySeparator);
					aWork.Append(GetSystemCD());
					if (0 != m_ModuleCD.Length)
					{
						aWork.Append(Constants.RegistrySeparator);
						aWork.Append(m_ModuleCD);
					}
				}

				return aWork.ToString();
			}
		}

		/// <summary>
		/// レジストリキー
		/// </summary>
		protected RegistryKey RegistryKey
		{
			get
			{
				// The key is opened once and reused until doRelease clears it, after which the
				// next access opens it again.
				if (null == m_RegistryKey)
				{
					// CurrentUser always uses CreateSubKey, which creates a missing key, whatever
					// UseWrite says; a null result becomes a UserException.
					if (RegTypeCode.User == m_RegType)
					{
						m_RegistryKey = Registry.CurrentUser.CreateSubKey(Path);
						if (null == m_RegistryKey) throw new UserException("RegistryKey is null");
					}
					else if (m_UseWrite)
					{
						m_RegistryKey = Registry.LocalMachine.CreateSubKey(Path);
					}
					else
					{
						// OpenSubKey opens read-only and returns null for a missing key, and that
						// null is returned to the caller as is.
						m_RegistryKey = Registry.LocalMachine.OpenSubKey(Path);
					}
				}
				return m_RegistryKey;
			}
		}

		private string GetSystemCD()
		{
			// The shared Bridge system code is stored under the CommonValues segment instead of
			// its own code.
			if (BRGEnvironments.BridgeSystemCD == m_SystemCD)
			{
				return "CommonValues";
			}
			return m_SystemCD;
		}

		#endregion

		#region コンストラクター

		/// <summary>
		/// レジストリ Bridge 直下のコンストラクター
		/// </summary>
		public RegBase(RegTypeCode inRegType) : this(inRegType, string.Empty, string.Empty, false) { }

		/// <summary>
		///	レジストリアクセス共通システムアクセス時のコンストラクター
		/// </summary>
		public RegBase(RegTypeCode inRegType, string inSystemCD) : this(inRegType, inSystemCD, string.Empty, false) { }

		/// <summary>
		/// レジストリシステム配下アクセス時のコンストラクター
		/// </summary>
		public RegBase(RegTypeCode inRegType, string inSystemCD, string inModuleCD) : this(inRegType, inSystemCD, inModuleCD, false) { }

		/// <summary>
		/// レジストリ　Bridge 直下アクセスコンストラクター
		/// </summary>
		public RegBase(RegTypeCode inRegType, bool inUseWrite) : this(inRegType, string.Empty, string.Empty, inUseWrite) { }

		/// <summary>
		/// レジストリ 共通システムアクセス時のコンストラクター
		/// </summary>
		public RegBase(RegTypeCode inRegType, string inSystemCD, bool inUseWrite) : this(inRegType, inSystemCD, string.Empty, inUseWrite) { }

		/// <summary>
		/// レジストリ システム配下アクセス時のコンストラクター
		/// </summary>
		public RegBase(RegTypeCode inRegType, string inSystemCD, string inModuleCD, bool inUseWrite)
		{
			AddRelease(new ReleaseMethod(doRelease));

			m_RegType	= inRegType;
			m_SystemCD	= inSystemCD;
			m_ModuleCD	= inModuleCD;
			m_UseWrite	= inUseWrite;
		}

		#endregion

		#region 共有メソッド

		private void doRelease()
		{
			// Clearing the field after Close makes a second release do nothing.
			if ( null != m_RegistryKey )
			{
				m_RegistryKey.Close();
				m_RegistryKey = null;
			}
		}
		#endregion
	}
}
