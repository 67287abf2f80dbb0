/*
 * Keeps the SmallStore central settings in static fields backed by an INI file. The settings load
 * once, when the class is first touched, and only the values that have changed are written back.
 * Reload builds the INIFile from the environment's folder and reads every key through doLoad, and
 * Refresh rereads the keys only when the INIFile reports a refresh. The property setters cache new
 * values in memory and raise per-key updated flags. Save copies the flagged values into the
 * INIFile, writes the file and clears the flags, so a setter changes nothing on disk until Save
 * runs.
 */
using System.ServiceProcess;
using lorrevia.com.Bridge.DB;

namespace lorrevia.com.Bridge.Common
{
	public class INIStoreCentral
	{
		/// <summary>
		/// Combined in Reload with the INI folder path that BRGEnvironments supplies.
		/// </summary>
		private const string c_FileName = "SmallStoreCentral.ini";
		/// <summary>
		/// Shared by every member of the class. Reload replaces it with a new instance, so
		/// references taken earlier through the INIFile property keep pointing at the old object.
		/// </summary>
		private static INIFile s_INIFile;

		/// <summary>
		/// Each setting follows the same pattern of a constant key name in the file, a cached
		/// static value and an updated flag. Save checks that flag before it writes the key.
		/// </summary>
		private const string c_ConnectionTimeoutSeconds = "ConnectionTimeoutSeconds";
		static private int s_ConnectionTimeoutSeconds;
		static private bool s_UpdatedConnectionTimeoutSeconds = false;

		private const string c_CommandTimeoutSeconds = "CommandTimeoutSeconds";
		static private int s_CommandTimeoutSeconds;
		static private bool s_UpdatedCommandTimeoutSeconds = false;

		private const string c_DBCreateCommandTimeoutSeconds = "DBCreateCommandTimeoutSeconds";
		static private int s_DBCreateCommandTimeoutSeconds;
		static private bool s_UpdatedDBCreateCommandTimeoutSeconds = false;

		private const string c_MaxPoolSize = "MaxPoolSize";
		static private int s_MaxPoolSize;
		static private bool s_UpdatedMaxPoolSize = false;

		private const string c_StoreDBFQDN = "StoreDBFQDN";
		static private string s_StoreDBFQDN;
		static private bool s_UpdatedStoreDBFQDN = false;

		private const string c_StoreDBPort = "StoreDBPort";
		static private int s_StoreDBPort;
		static private bool s_UpdatedStoreDBPort = false;

		private const string c_StoreDBName = "StoreDBName";
		static private string s_StoreDBName;
		static private bool s_UpdatedStoreDBName = false;

		private const string c_StoreDBUser = "StoreDBUser";
		static private string s_StoreDBUser;
		static private bool s_UpdatedStoreDBUser = false;

		private const string c_StoreDBPassword = "StoreDBPassword";
		static private string s_StoreDBPassword;
		static private bool s_UpdatedStoreDBPassword = false;

		private const string c_MaxGenCount = "MaxGenCount";
		static private int s_MaxGenCount;
		static private bool s_UpdatedMaxGenCount = false;

		private const string c_CheckWebPassword = "CheckWebPassword";
		static private bool s_CheckWebPassword;
		static private bool s_UpdatedCheckWebPassword = false;

		private const string c_DelayRefreshTimeSeconds = "DelayRefreshTimeSeconds";
		static private int s_DelayRefreshTimeSeconds;
		static private bool s_UpdatedDelayRefreshTimeSeconds = false;

		private const string c_DefaultAzureAccessFQDN = "DefaultAzureAccessFQDN";
		static private string s_DefaultAzureAccessFQDN;
		static private bool s_UpdatedDefaultAzureAccessFQDN = false;

		private const string c_DefaultAzureAccessPort = "DefaultAzureAccessPort";
		static private int s_DefaultAzureAccessPort;
		static private bool s_UpdatedDefaultAzureAccessPort = false;

		private const string c_DefaultAzureAccessMSVersion = "DefaultAzureAccessMSVersion";
		static private string s_DefaultAzureAccessMSVersion;
		static private bool s_UpdatedDefaultAzureAccessMSVersion = false;

		public static INIFile INIFile
		{
			// Returns whichever instance the latest Reload created.
			get { return s_INIFile; }
		}
		/// <summary>
		/// Runs once, on the first access to any static member, so a reader such as StoreDBConnect
		/// triggers the file load. When the file does not exist yet, Save is called at once with
		/// every flag clear, so it sets no keys itself and only writes the INIFile object as it
		/// stands after the load.
		/// </summary>
		static INIStoreCentral()
		{
			Reload(); 
			if(! s_INIFile.INIAttribute.Exists)
			{
				Save(); 
			}
		}
		/// <summary>
		/// Discards any values set through the properties but not yet saved, because doLoad
		/// overwrites every field and clears every flag.
		/// </summary>
		public static void Reload()
		{
			// A new BRGEnvironments for the bridge system code supplies the folder that holds the
			// file.
			BRGEnvironments tempBRGEnvironments = new BRGEnvironments(BRGEnvironments.BridgeSystemCD);
			s_INIFile = new INIFile(tempBRGEnvironments.INIFileFolderPath, c_FileName, false, false);
			doLoad(); 
		}
		public static void Refresh()
		{
			// When INIFile.Refresh returns false, the cached values and pending flags stay as they
			// are. Only a true result rereads the keys.
			if(! s_INIFile.Refresh())
			{
				return;
			}
			doLoad(); 
		}
		private static void doLoad()
		{
			// The database keys take their argument from the SmallStore access info, which exists
			// only for this read and is disposed at the end of the block. The other keys use
			// literals, for example 5 for MaxGenCount and 120 for DelayRefreshTimeSeconds.
			using(INICommonDB_AccessInfo storeAccess = new INICommonDB_AccessInfo(INICommonDB_AccessInfo.DatabaseIDCode.SmallStore))
			{
				// StoreDBConnect passes this value to its base connection, so a change only
				// affects connections created after the next load or set.
				s_ConnectionTimeoutSeconds = s_INIFile[c_ConnectionTimeoutSeconds].GetIntSingleValue(storeAccess.ConnectionTimeoutSeconds);
				s_CommandTimeoutSeconds = s_INIFile[c_CommandTimeoutSeconds].GetIntSingleValue(storeAccess.CommandTimeoutSeconds);
				// StoreDBCreator uses this value as the command timeout for each of its three
				// script commands.
				s_DBCreateCommandTimeoutSeconds = s_INIFile[c_DBCreateCommandTimeoutSeconds].GetIntSingleValue(storeAccess.CreateDBTimeoutSeconds);
				s_MaxPoolSize = s_INIFile[c_MaxPoolSize].GetIntSingleValue(storeAccess.MaxPoolSize);
				// StoreDBConnect's first constructor and StoreDBCreator both connect to this
				// server and port.
				s_StoreDBFQDN = s_INIFile[c_StoreDBFQDN].GetStringSingleValue(storeAccess.FQDN);
				// Kept as an int here; StoreDBConnect converts it to a string for its base class.
				s_StoreDBPort = s_INIFile[c_StoreDBPort].GetIntSingleValue(storeAccess.Port);
				s_StoreDBName = s_INIFile[c_StoreDBName].GetStringSingleValue(storeAccess.DBName);
				s_StoreDBUser = s_INIFile[c_StoreDBUser].GetStringSingleValue(storeAccess.DBUser);
				s_StoreDBPassword = s_INIFile[c_StoreDBPassword].GetStringSingleValue(storeAccess.DBPassword);
				s_MaxGenCount = s_INIFile[c_MaxGenCount].GetIntSingleValue(5);
				s_CheckWebPassword = s_INIFile[c_CheckWebPassword].GetBoolSingleValue(true);
				s_DelayRefreshTimeSeconds = s_INIFile[c_DelayRefreshTimeSeconds].GetIntSingleValue(120);
				// The Azure keys get literal arguments, unlike the database keys, which get theirs
				// from the access info.
				s_DefaultAzureAccessFQDN = s_INIFile[c_DefaultAzureAccessFQDN].GetStringSingleValue("management.core.windows.net");
				s_DefaultAzureAccessPort = s_INIFile[c_DefaultAzureAccessPort].GetIntSingleValue(443);
				s_DefaultAzureAccessMSVersion = s_INIFile[c_DefaultAzureAccessMSVersion].GetStringSingleValue("2012-03-01");
			}
			// The values just read match the file, so no key is waiting to be written after a
			// load.
			doClearUpdated(); 
		}
		private static void doClearUpdated()
		{
			s_UpdatedConnectionTimeoutSeconds = false;
			s_UpdatedCommandTimeoutSeconds = false;
			s_UpdatedDBCreateCommandTimeoutSeconds = false;
			s_UpdatedMaxPoolSize = false;
			s_UpdatedStoreDBFQDN = false;
			s_UpdatedStoreDBPort = false;
			s_UpdatedStoreDBName = false;
			s_UpdatedStoreDBUser = false;
			s_UpdatedStoreDBPassword = false;
			s_UpdatedMaxGenCount = false;
			s_UpdatedCheckWebPassword = false;
			s_UpdatedDelayRefreshTimeSeconds = false;
			s_UpdatedDefaultAzureAccessFQDN = false;
			s_UpdatedDefaultAzureAccessPort = false;
			s_UpdatedDefaultAzureAccessMSVersion = false;
		}
		/// <summary>
		/// Only flagged keys are copied into the INIFile; every other key keeps whatever the
		/// INIFile object already holds.
		/// </summary>
		public static void Save()
		{
			if(s_UpdatedConnectionTimeoutSeconds)
			{
				s_INIFile[c_ConnectionTimeoutSeconds].SetIntSingleValue(s_ConnectionTimeoutSeconds);
			}
			if(s_UpdatedCommandTimeoutSeconds)
			{
				s_INIFile[c_CommandTimeoutSeconds].SetIntSingleValue(s_CommandTimeoutSeconds);
			}
			if(s_UpdatedDBCreateCommandTimeoutSeconds)
			{
				s_INIFile[c_DBCreateCommandTimeoutSeconds].SetIntSingleValue(s_DBCreateCommandTimeoutSeconds);
			}
			if(s_UpdatedMaxPoolSize)
			{
				s_INIFile[c_MaxPoolSize].SetIntSingleValue(s_MaxPoolSize);
			}
			if(s_UpdatedStoreDBFQDN)
			{
				s_INIFile[c_StoreDBFQDN].SetStringSingleValue(s_StoreDBFQDN);
			}
			if(s_UpdatedStoreDBPort)
			{
				s_INIFile[c_StoreDBPort].SetIntSingleValue(s_StoreDBPort);
			}
			if(s_UpdatedStoreDBName)
			{
				s_INIFile[c_StoreDBName].SetStringSingleValue(s_StoreDBName);
			}
			if(s_UpdatedStoreDBUser)
			{
				s_INIFile[c_StoreDBUser].SetStringSingleValue(s_StoreDBUser);
			}
			if(s_UpdatedStoreDBPassword)
			{
				s_INIFile[c_StoreDBPassword].SetStringSingleValue(s_StoreDBPassword);
			}
			if(s_UpdatedMaxGenCount)
			{
				s_INIFile[c_MaxGenCount].SetIntSingleValue(s_MaxGenCount);
			}
			if(s_UpdatedCheckWebPassword)
			{
				s_INIFile[c_CheckWebPassword].SetBoolSingleValue(s_CheckWebPassword);
			}
			if(s_UpdatedDelayRefreshTimeSeconds)
			{
				s_INIFile[c_DelayRefreshTimeSeconds].SetIntSingleValue(s_DelayRefreshTimeSeconds);
			}
			if(s_UpdatedDefaultAzureAccessFQDN)
			{
				s_INIFile[c_DefaultAzureAccessFQDN].SetStringSingleValue(s_DefaultAzureAccessFQDN);
			}
			if(s_UpdatedDefaultAzureAccessPort)
			{
				s_INIFile[c_DefaultAzureAccessPort].SetIntSingleValue(s_DefaultAzureAccessPort);
			}
			if(s_UpdatedDefaultAzureAccessMSVersion)
			{
				s_INIFile[c_DefaultAzureAccessMSVersion].SetStringSingleValue(s_DefaultAzureAccessMSVersion);
			}
			// The whole file is written under the bridge system code, even when no flag is set.
			s_INIFile.Save(BRGEnvironments.BridgeSystemCD);

			// Reached only after the write returns, so if INIFile.Save throws, the flags stay set
			// and a later Save writes the same keys again.
			doClearUpdated(); 
		}
		///<summary>
		///DBサーバーへの接続試行に付与する秒数を規定します。時間切れとなった場合、エラーが生成されます
		///</summary>
		public static int ConnectionTimeoutSeconds
		{
			get{return s_ConnectionTimeoutSeconds;}
			// Assigning the value already held leaves the flag alone, so Save does not rewrite an
			// unchanged key.
			set
			{
				if(s_ConnectionTimeoutSeconds != value)
				{
					s_ConnectionTimeoutSeconds = value;
					s_UpdatedConnectionTimeoutSeconds = true;
				}
			}
		}
		///<summary>
		///コマンドの実行試行がタイムアウトし、エラーが生成されるまで付与される秒数を規定します
		///</summary>
		public static int CommandTimeoutSeconds
		{
			get{return s_CommandTimeoutSeconds;}
			set
			{
				if(s_CommandTimeoutSeconds != value)
				{
					s_CommandTimeoutSeconds = value;
					s_UpdatedCommandTimeoutSeconds = true;
				}
			}
		}
		///<summary>
		///データベース作成コマンドの実行試行がタイムアウトし、エラーが生成されるまで付与される秒数を規定します
		///</summary>
		public static int DBCreateCommandTimeoutSeconds
		{
			get{return s_DBCreateCommandTimeoutSeconds;}
			set
			{
				if(s_DBCreateCommandTimeoutSeconds != value)
				{
					s_DBCreateCommandTimeoutSeconds = value;
					s_UpdatedDBCreateCommandTimeoutSeconds = true;
				}
			}
		}
		///<summary>
		///接続プールの最大接続数を規定します
		///</summary>
		public static int MaxPoolSize
		{
			get{return s_MaxPoolSize;}
			set
			{
				if(s_MaxPoolSize != value)
				{
					s_MaxPoolSize = value;
					s_UpdatedMaxPoolSize = true;
				}
			}
		}
		///<summary>
		///データベースサーバーのFQDN
		///</summary>
		public static string StoreDBFQDN
		{
			get{return s_StoreDBFQDN;}
			set
			{
				// C# compares strings here by value, so assigning an equal string, even a
				// different instance, does not mark the key. Null counts as different from any
				// non-null string.
				if(s_StoreDBFQDN != value)
				{
					s_StoreDBFQDN = value;
					s_UpdatedStoreDBFQDN = true;
				}
			}
		}
		///<summary>データベースサーバーのポート番号</summary>
		public static int StoreDBPort
		{
			get{return s_StoreDBPort;}
			set
			{
				if(s_StoreDBPort != value)
				{
					s_StoreDBPort = value;
					s_UpdatedStoreDBPort = true;
				}
			}
		}
		///<summary>データベース名</summary>
		public static string StoreDBName
		{
			get{return s_StoreDBName;}
			set
			{
				if(s_StoreDBName != value)
				{
					s_StoreDBName = value;
					s_UpdatedStoreDBName = true;
				}
			}
		}
		///<summary>データベース接続ユーザー名</summary>
		public static string StoreDBUser
		{
			get{return s_StoreDBUser;}
			set
			{
				if(s_StoreDBUser != value)
				{
					s_StoreDBUser = value;
					s_UpdatedStoreDBUser = true;
				}
			}
		}
		///<summary>データベース接続パスワード</summary>
		public static string StoreDBPassword
		{
			get{return s_StoreDBPassword;}
			set
			{
				if(s_StoreDBPassword != value)
				{
					s_StoreDBPassword = value;
					s_UpdatedStoreDBPassword = true;
				}
			}
        }
        ///<summary>
        ///世代管理の最大数。世代数がこれを超えると、世代は破棄される。
        ///</summary>
        public static int MaxGenCount
        {
            get { return s_MaxGenCount; }
            set
            {
                if (s_MaxGenCount != value)
                {
                    s_MaxGenCount = value;
                    s_UpdatedMaxGenCount = true;
                }
            }
        }
        ///<summary>
        ///直接シンクロアドレスにアクセスする際にパスワードをチェックするか。
        ///</summary>
        public static bool CheckWebPassword
        {
            get { return s_CheckWebPassword; }
            set
            {
                // A bool only changes the flag when it actually flips; setting true twice marks
                // the key once.
                if (s_CheckWebPassword != value)
                {
                    s_CheckWebPassword = value;
                    s_UpdatedCheckWebPassword = true;
                }
            }
        }
        ///<summary>
        ///遅延リフレッシュサービスの実行間隔。
        ///</summary>
        public static int DelayRefreshTimeSeconds
        {
            get { return s_DelayRefreshTimeSeconds; }
            set
            {
                if (s_DelayRefreshTimeSeconds != value)
                {
                    s_DelayRefreshTimeSeconds = value;
                    s_UpdatedDelayRefreshTimeSeconds = true;
                }
            }
        }
		///<summary>Azureアクセス先の既定のFQDN</summary>
		public static string DefaultAzureAccessFQDN
		{
			get{return s_DefaultAzureAccessFQDN;}
			set
			{
				if(s_DefaultAzureAccessFQDN != value)
				{
					s_DefaultAzureAccessFQDN = value;
					s_UpdatedDefaultAzureAccessFQDN = true;
				}
			}
		}
		///<summary>Azureアクセス先の既定のポート番号</summary>
		public static int DefaultAzureAccessPort
		{
			get{return s_DefaultAzureAccessPort;}
			// This setter has no equality check, so any assignment, even of the current value,
			// marks the key for the next Save.
			set
			{
				s_DefaultAzureAccessPort = value;
				s_UpdatedDefaultAzureAccessPort = true;
			}
		}
		///<summary>Azureアクセス時の既定のバージョン</summary>
		public static string DefaultAzureAccessMSVersion
		{
			get{return s_DefaultAzureAccessMSVersion;}
			// As with the port, every assignment flags the key whatever the value.
			set
			{
				s_DefaultAzureAccessMSVersion = value;
				s_UpdatedDefaultAzureAccessMSVersion = true;
			}
		}
	}
}
