/*
 * Keeps a set of Bridge configuration values in fields, backed by an INI file named by c_FileName
 * in a given folder. The constructor first fills the setting fields with built-in defaults and
 * then overlays whatever the INI file holds. If no file exists yet, it takes a WaitMutex, seeds
 * some values from the machine registry and writes the file. Each setting pairs a value field with
 * an updated flag: a property setter raises the flag only when the value actually changes, and
 * Save writes just the flagged keys and then resets the flags. Callers change properties and then
 * call Save to persist them.
 */
#region Include the class libraries
using System;
using System.IO;

#endregion
namespace lorrevia.com.Bridge.Common
{
    /// <summary>
    /// This class control the application wide enviroment variables,
    /// similar to the classic ASP's application object. However, this class stores the 
    /// properties into an INI file in the application folder.
    /// </summary>
    public class INIEnvironments
    {
		#region Const variables
        //ファイル名
        public const string c_FileName = "BRGEnvironments.ini";
        /// <summary>
        /// Passed as the sleep interval to WaitMutex when the constructor guards first-time file
        /// creation. It also seeds the default for DefaultMutexSleepIntervalMilliSeconds, so the
        /// two start equal, but only that property can be changed by the INI file or the registry.
        /// </summary>
        private const int    c_MutexSleepIntervalMilliSeconds = 100;

		#endregion

		#region Define private variable
		/// <summary>
        /// Member variable for BridgeHome folder
        /// </summary>
        private string m_FolderPath;

		/// <summary>
        /// Member variable for INIFile object
        /// </summary>
        private INIFile m_INIFile;

		#endregion

		#region LogFolderPath
		/// <summary>
        /// Constant value for LogFolderPath Name
        /// </summary>
        private const string c_LogFolderPath = "LogFolderPath";
		/// <summary>
        /// Member variable for LogFolderPath
        /// </summary>
        private string m_LogFolderPath;
        
		/// <summary>
        /// Member variable for Is LogFolderPath updated
        /// </summary>
        private bool m_UpdatedLogFolderPath;

		#endregion

		#region AccessLogFolderPath
		/// <summary>
        /// Constant value for AccessLogFolderPath Name
        /// </summary>
        private const string c_AccessLogFolderPath = "AccessLogFolderPath";
		/// <summary>
        /// Member variable for AccessLogFolderPath
        /// </summary>
        private string m_AccessLogFolderPath;
        
		/// <summary>
        /// Member variable for Is AccessLogFolderPath updated
        /// </summary>
        private bool m_UpdatedAccessLogFolderPath;

		#endregion

		#region TempFolderPath
		/// <summary>
        /// Constant value for TempFolderPath Name
        /// </summary>
        private const string c_TempFolderPath = "TempFolderPath";
		/// <summary>
        /// Member variable for TempFolderPath
        /// </summary>
        private string m_TempFolderPath;
        
		/// <summary>
        /// Member variable for Is TempFolderPath updated
        /// </summary>
        private bool m_UpdatedTempFolderPath;

		#endregion

		#region LogWriteLevel
		/// <summary>
        /// Constant value for LogWriteLevel Name
        /// </summary>
        private const string c_LogWriteLevel = "LogWriteLevel";

		/// <summary>
        /// Member variable for LogWriteLevel
        /// </summary>
        private BRGEnvironments.LogWriteLevelCode m_LogWriteLevel;

		/// <summary>
        /// Member variable for Is LogWriteLevel updated
        /// </summary>
        private bool m_UpdatedLogWriteLevel;

		#endregion

		#region ComputerNameType
		/// <summary>
        /// Constant value for ComputerNameType Name
        /// </summary>
        private const string c_ComputerNameType = "ComputerNameType";

		/// <summary>
        /// Member variable for ComputerNameType
        /// </summary>
        private BRGEnvironments.ComputerNameTypeCode m_ComputerNameType;

		/// <summary>
        /// Member variable for Is ComputerNameType updated
        /// </summary>
        private bool m_UpdatedComputerNameType;

		#endregion

		#region ComputerName
		/// <summary>
        /// Constant value for ComputerName Name
        /// </summary>
        private const string c_ComputerName = "ComputerName";

		/// <summary>
        /// Member variable for ComputerName
        /// </summary>
        private string m_ComputerName;

		/// <summary>
        /// Member variable for Is ComputerName updated
        /// </summary>
        private bool m_UpdatedComputerName;

		#endregion

		#region DefaultServiceSleepIntervalMilliSeconds
		/// <summary>
        /// Constant value for DefaultServiceSleepIntervalMilliSeconds Name
        /// </summary>
        private const string c_DefaultServiceSleepIntervalMilliSeconds = "DefaultServiceSleepIntervalMilliSeconds";

		/// <summary>
        /// Member variable for DefaultServiceSleepIntervalMilliSeconds
        /// </summary>
        private int m_DefaultServiceSleepIntervalMilliSeconds;

		/// <summary>
        /// Member variable for Is DefaultServiceSleepIntervalMilliSeconds updated
        /// </summary>
        private bool m_UpdatedDefaultServiceSleepIntervalMilliSeconds;

		#endregion

		#region DefaultServiceStartWaitSeconds
		/// <summary>
        /// Constant value for DefaultServiceStartWaitSeconds Name
        /// </summary>
        private const string c_DefaultServiceStartWaitSeconds = "DefaultServiceStartWaitSeconds";

		/// <summary>
        /// Member variable for DefaultServiceStartWaitSeconds
        /// </summary>
        private int m_DefaultServiceStartWaitSeconds;

		/// <summary>
        /// Member variable for Is DefaultServiceStartWaitSeconds updated
        /// </summary>
        private bool m_UpdatedDefaultServiceStartWaitSeconds;

		#endregion

        #region DefaultServiceAliveIntervalMinutes
		/// <summary>
        /// Constant value for DefaultServiceAliveIntervalMinutes Name
        /// </summary>
        private const string c_DefaultServiceAliveIntervalMinutes = "DefaultServiceAliveIntervalMinutes";

		/// <summary>
        /// Member variable for DefaultServiceAliveIntervalMinutes
        /// </summary>
        private int m_DefaultServiceAliveIntervalMinutes;

		/// <summary>
        /// Member variable for Is DefaultServiceAliveIntervalMinutes updated
        /// </summary>
        private bool m_UpdatedDefaultServiceAliveIntervalMinutes;

		#endregion

        #region GetNTServiceMaximumRetryCount
		/// <summary>
        /// Member variable for GetNTServiceMaximumRetryCount
        /// </summary>
        private int m_GetNTServiceMaximumRetryCount;

		/// <summary>
        /// Member variable for Is GetNTServiceMaximumRetryCount updated
        /// </summary>
        private bool m_UpdatedGetNTServiceMaximumRetryCount;

        /// <summary>
        /// INI key name for the NT service retry count, used by doLoadINIFile and Save in the same
        /// way as the const key names in the other regions.
        /// </summary>
        private string c_GetNTServiceMaximumRetryCount = "GetNTServiceMaximumRetryCount";
        #endregion

        #region GetNTServiceRetryIntervalMilliseconds
		/// <summary>
        /// Constant value for GetNTServiceRetryIntervalMilliseconds Name
        /// </summary>
        private const string c_GetNTServiceRetryIntervalMilliseconds = "GetNTServiceRetryIntervalMilliseconds";

		/// <summary>
        /// Member variable for GetNTServiceRetryIntervalMilliseconds
        /// </summary>
        private int m_GetNTServiceRetryIntervalMilliseconds;

		/// <summary>
        /// Member variable for Is GetNTServiceRetryIntervalMilliseconds updated
        /// </summary>
        private bool m_UpdatedGetNTServiceRetryIntervalMilliseconds;

		#endregion

		#region DefaultMutexSleepIntervalMilliSeconds
		/// <summary>
        /// Constant value for DefaultMutexSleepIntervalMilliSeconds Name
        /// </summary>
        private const string c_DefaultMutexSleepIntervalMilliSeconds = "DefaultMutexSleepIntervalMilliSeconds";

		/// <summary>
        /// Member variable for DefaultMutexSleepIntervalMilliSeconds
        /// </summary>
        private int m_DefaultMutexSleepIntervalMilliSeconds;

		/// <summary>
        /// Member variable for Is DefaultMutexSleepIntervalMilliSeconds updated
        /// </summary>
        private bool m_UpdatedDefaultMutexSleepIntervalMilliSeconds;

		#endregion

        #region UTCDateTimeEffectTime
		/// <summary>
        /// Constant value for UTCDateTimeEffectTime Name
        /// </summary>
        private const string c_UTCDateTimeEffectTime = "UTCDateTimeEffectTime";

		/// <summary>
        /// Member variable for UTCDateTimeEffectTime
        /// </summary>
        private string m_UTCDateTimeEffectTime;

		/// <summary>
        /// Member variable for Is UTCDateTimeEffectTime updated
        /// </summary>
        private bool m_UpdatedUTCDateTimeEffectTime;

		#endregion

        #region UTCDateTimeTimeZoneMinutes
		/// <summary>
        /// Constant value for UTCDateTimeTimeZoneMinutes Name
        /// </summary>
        private const string c_UTCDateTimeTimeZoneMinutes = "UTCDateTimeTimeZoneMinutes";

		/// <summary>
        /// Member variable for UTCDateTimeTimeZoneMinutes
        /// </summary>
        private int m_UTCDateTimeTimeZoneMinutes;

		/// <summary>
        /// Member variable for Is UTCDateTimeTimeZoneMinutes updated
        /// </summary>
        private bool m_UpdatedUTCDateTimeTimeZoneMinutes;

		#endregion

		#region AcceptUnconfirmedRemoteCertificate
		/// <summary>
        /// Constant value for AcceptUnconfirmedRemoteCertificate Name
        /// </summary>
        private const string c_AcceptUnconfirmedRemoteCertificate = "AcceptUnconfirmedRemoteCertificate";

		/// <summary>
        /// Member variable for AcceptUnconfirmedRemoteCertificate
        /// </summary>
        private bool m_AcceptUnconfirmedRemoteCertificate;

		/// <summary>
        /// Member variable for Is AcceptUnconfirmedRemoteCertificate updated
        /// </summary>
        private bool m_UpdatedAcceptUnconfirmedRemoteCertificate;

		#endregion

        #region SystemUpTimeErrorRetryNumber
		/// <summary>
        /// Constant value for SystemUpTimeErrorRetryNumber Name
        /// </summary>
        private const string c_SystemUpTimeErrorRetryNumber = "SystemUpTimeErrorRetryNumber";

		/// <summary>
        /// Member variable for SystemUpTimeErrorRetryNumber
        /// </summary>
        private int m_SystemUpTimeErrorRetryNumber;

		/// <summary>
        /// Member variable for Is SystemUpTimeErrorRetryNumber updated
        /// </summary>
        private bool m_UpdatedSystemUpTimeErrorRetryNumber;

		#endregion

        #region SystemUpTimeErrorIntervalMilliseconds
		/// <summary>
        /// Constant value for SystemUpTimeErrorIntervalMilliseconds Name
        /// </summary>
        private const string c_SystemUpTimeErrorIntervalMilliseconds = "SystemUpTimeErrorIntervalMilliseconds";

		/// <summary>
        /// Member variable for SystemUpTimeErrorIntervalMilliseconds
        /// </summary>
        private int m_SystemUpTimeErrorIntervalMilliseconds;

		/// <summary>
        /// Member variable for Is SystemUpTimeErrorIntervalMilliseconds updated
        /// </summary>
        private bool m_UpdatedSystemUpTimeErrorIntervalMilliseconds;

		#endregion

        #region INIHttpFQDNs
		/// <summary>
        /// Constant value for INIHttpFQDNs Name
        /// </summary>
        private const string c_INIHttpFQDNs = "INIHttpFQDNs";

		/// <summary>
        /// Member variable for INIHttpFQDNs
        /// </summary>
        private string[] m_INIHttpFQDNs;

		/// <summary>
        /// Member variable for Is INIHttpFQDNs updated
        /// </summary>
        private bool m_UpdatedINIHttpFQDNs;

		#endregion

		#region INIHttpPort
		/// <summary>
        /// Constant value for INIHttpPort Name
        /// </summary>
        private const string c_INIHttpPort = "INIHttpPort";

		/// <summary>
        /// Member variable for INIHttpPort
        /// </summary>
        private int m_INIHttpPort;

		/// <summary>
        /// Member variable for Is INIHttpPort updated
        /// </summary>
        private bool m_UpdatedINIHttpPort;

		#endregion

        #region INIHttpSiteName
		/// <summary>
        /// Constant value for INIHttpSiteName Name
        /// </summary>
        private const string c_INIHttpSiteName = "INIHttpSiteName";

		/// <summary>
        /// Member variable for INIHttpSiteName
        /// </summary>
        private string m_INIHttpSiteName;

		/// <summary>
        /// Member variable for Is INIHttpSiteName updated
        /// </summary>
        private bool m_UpdatedINIHttpSiteName;

		#endregion

		#region INIHttpTimeoutMilliseconds_Ping
		/// <summary>
        /// Constant value for INIHttpTimeoutMilliseconds_Ping Name
        /// </summary>
        private const string c_INIHttpTimeoutMilliseconds_Ping = "INIHttpTimeoutMilliseconds_Ping";

		/// <summary>
        /// Member variable for INIHttpTimeoutMilliseconds_Ping
        /// </summary>
        private int m_INIHttpTimeoutMilliseconds_Ping;

		/// <summary>
        /// Member variable for Is INIHttpTimeoutMilliseconds_Ping updated
        /// </summary>
        private bool m_UpdatedINIHttpTimeoutMilliseconds_Ping;

		#endregion

		#region INIHttpTimeoutMilliseconds_Http
		/// <summary>
        /// Constant value for INIHttpTimeoutMilliseconds_Http Name
        /// </summary>
        private const string c_INIHttpTimeoutMilliseconds_Http = "INIHttpTimeoutMilliseconds_Http";

		/// <summary>
        /// Member variable for INIHttpTimeoutMilliseconds_Http
        /// </summary>
        private int m_INIHttpTimeoutMilliseconds_Http;

		/// <summary>
        /// Member variable for Is INIHttpTimeoutMilliseconds_Http updated
        /// </summary>
        private bool m_UpdatedINIHttpTimeoutMilliseconds_Http;

		#endregion

		#region INIHttpRetryCount
		/// <summary>
        /// Constant value for INIHttpRetryCount Name
        /// </summary>
        private const string c_INIHttpRetryCount = "INIHttpRetryCount";

		/// <summary>
        /// Member variable for INIHttpRetryCount
        /// </summary>
        private int m_INIHttpRetryCount;

		/// <summary>
        /// Member variable for Is INIHttpRetryCount updated
        /// </summary>
        private bool m_UpdatedINIHttpRetryCount;

		#endregion

		#region INIHttpRetryIntervalMilliseconds
		/// <summary>
        /// Constant value for INIHttpRetryIntervalMilliseconds Name
        /// </summary>
        private const string c_INIHttpRetryIntervalMilliseconds = "INIHttpRetryIntervalMilliseconds";

		/// <summary>
        /// Member variable for INIHttpRetryIntervalMilliseconds
        /// </summary>
        private int m_INIHttpRetryIntervalMilliseconds;

		/// <summary>
        /// Member variable for Is INIHttpRetryIntervalMilliseconds updated
        /// </summary>
        private bool m_UpdatedINIHttpRetryIntervalMilliseconds;

		#endregion

        #region EMailAddrErrorChars
		/// <summary>
        /// Constant value for EMailAddrErrorChars Name
        /// </summary>
        private const string c_EMailAddrErrorChars = "EMailAddrErrorChars";

		/// <summary>
        /// Member variable for EMailAddrErrorChars
        /// </summary>
        private string m_EMailAddrErrorChars;

		/// <summary>
        /// Member variable for Is EMailAddrErrorChars updated
        /// </summary>
        private bool m_UpdatedEMailAddrErrorChars;

		#endregion

		#region EMailAddrMaxLength
		/// <summary>
        /// Constant value for EMailAddrMaxLength Name
        /// </summary>
        private const string c_EMailAddrMaxLength = "EMailAddrMaxLength";

		/// <summary>
        /// Member variable for EMailAddrMaxLength
        /// </summary>
        private int m_EMailAddrMaxLength;

		/// <summary>
        /// Member variable for Is EMailAddrMaxLength updated
        /// </summary>
        private bool m_UpdatedEMailAddrMaxLength;

		#endregion

		#region SystemOwnerCDs
		/// <summary>
        /// Constant value for SystemOwnerCDs Name
        /// </summary>
        private const string c_SystemOwnerCDs = "SystemOwnerCDs";

		/// <summary>
        /// Member variable for SystemOwnerCDs
        /// </summary>
        private string[] m_SystemOwnerCDs;

		/// <summary>
        /// Member variable for Is SystemOwnerCDs updated
        /// </summary>
        private bool m_UpdatedSystemOwnerCDs;

		#endregion

		#region ExceptIPAddress
		/// <summary>
        /// Constant value for ExceptIPAddrs Name
        /// </summary>
        private const string c_ExceptIPAddrs = "ExceptIPAddrs";

		/// <summary>
        /// Member variable for ExceptIPAddrs
        /// </summary>
        private string[] m_ExceptIPAddrs;

		/// <summary>
        /// Member variable for Is ExceptIPAddrs updated
        /// </summary>
        private bool m_UpdatedExceptIPAddrs;
		#endregion

        #region ExceptIPClassD
		/// <summary>
        /// Constant value for ExceptIPClassD Name
        /// </summary>
        private const string c_ExceptIPClassD = "ExceptIPClassD";

		/// <summary>
        /// Member variable for ExceptIPClassD
        /// </summary>
        private bool m_ExceptIPClassD;

		/// <summary>
        /// Member variable for Is ExceptIPClassD updated
        /// </summary>
        private bool m_UpdatedExceptIPClassD;

		#endregion

        #region ExceptIPClassE
		/// <summary>
        /// Constant value for ExceptIPClassE Name
        /// </summary>
        private const string c_ExceptIPClassE = "ExceptIPClassE";

		/// <summary>
        /// Member variable for ExceptIPClassE
        /// </summary>
        private bool m_ExceptIPClassE;

		/// <summary>
        /// Member variable for Is ExceptIPClassE updated
        /// </summary>
        private bool m_UpdatedExceptIPClassE;

		#endregion

		#region Constructor Method
        /// <summary>
        /// Constructor for INIEnvironments
        /// </summary>
        /// <param name="inFolderPath">フォルダパス</param>
        public INIEnvironments(string inFolderPath)
		{
            // Kept because Save passes this folder to FileControl.CreateFolder before writing. The
            // INIFile object receives the same path separately.
            m_FolderPath = inFolderPath;

            // Defaults must be in place before any file or registry read, because every
            // GetXSingleValue and registry getter below receives the current field as its
            // fallback. Example: with no LogWriteLevel key in the file, the field keeps
            // LogWriteLevelCode.Middle.
            doLoadDefault();
            // First attempt, made without the mutex: if the file is already there it is read
            // directly.
            m_INIFile = new INIFile(inFolderPath, c_FileName, false, false);
            if (m_INIFile.INIAttribute.Exists == true)
            {
                // The file exists, so its values overlay the defaults and the updated flags are
                // reset; no mutex is taken on this path.
                doLoadINIFile();
            }
            else
            {
                // Every instance uses the same fixed name here, so only one at a time can go on to
                // create the INI file. The using block disposes the WaitMutex once the file has
                // been read or written.
                using (new WaitMutex("lorrevia.com.Bridge.Common.INIEnvironments", c_MutexSleepIntervalMilliSeconds))
                {
                    // The INIFile is rebuilt inside the lock so that the existence check is made
                    // again after the wait. Another process may have created the file between the
                    // first check and acquiring the mutex; its contents are then read instead of
                    // being overwritten with registry values.
                    m_INIFile = new INIFile(inFolderPath, c_FileName, false, false);
                    // Another instance finished creating the file while this one waited, so the
                    // file is only read.
                    if (m_INIFile.INIAttribute.Exists == true) doLoadINIFile();
                    else
                    {
                        // First run with no INI file: nine settings are taken from the machine
                        // registry. They are assigned through the property setters, which flags
                        // each one whose registry value differs from its default.
                        doLoadRegistry();
                        // Save writes only the settings flagged by doLoadRegistry, then calls
                        // INIFile.Save and resets the flags. A registry value equal to its default
                        // raises no flag, so that key is not written, and later loads fall back to
                        // the default for it.
                        Save();
                    }
                }
            }
		}

        //デフォルト設定をロードする
        private void doLoadDefault()
        {
            // The three folder paths default to subfolders of BRGEnvironments.RootFolderPath. For
            // example, a root of C:\Bridge gives C:\Bridge\Log, C:\Bridge\AccessLog and
            // C:\Bridge\Temp through Path.Combine.
            m_LogFolderPath = Path.Combine(BRGEnvironments.RootFolderPath, "Log");
            m_AccessLogFolderPath = Path.Combine(BRGEnvironments.RootFolderPath, "AccessLog");
            m_TempFolderPath = Path.Combine(BRGEnvironments.RootFolderPath, "Temp");
            // LogWriteLevel and ComputerNameType are stored in the file as integers, so these enum
            // defaults also serve, cast to int, as the fallbacks in doLoadINIFile.
            m_LogWriteLevel = BRGEnvironments.LogWriteLevelCode.Middle;
            m_ComputerNameType = BRGEnvironments.ComputerNameTypeCode.DSNFullNameWithoutDomain;
            // An empty computer name means the name is not fixed: the ComputerName getter then
            // derives it from ComputerNameType on every read.
            m_ComputerName = string.Empty;
            m_DefaultServiceSleepIntervalMilliSeconds = 500;
            m_DefaultServiceStartWaitSeconds = 30;
            m_DefaultServiceAliveIntervalMinutes = 15;
            // These two defaults are repeated as the literals 3 and 500 in doLoadINIFile, so
            // changing one here also means changing the matching fallback there.
            m_GetNTServiceMaximumRetryCount = 3;
            m_GetNTServiceRetryIntervalMilliseconds = 500;
            m_SystemUpTimeErrorRetryNumber = 5;
            m_SystemUpTimeErrorIntervalMilliseconds = 500;
            // Starts equal to the poll interval this class itself passes to WaitMutex.
            m_DefaultMutexSleepIntervalMilliSeconds = c_MutexSleepIntervalMilliSeconds;
            m_UTCDateTimeEffectTime = string.Empty;
            // The local offset from UTC is the current local time minus its UTC form; DateTime
            // subtraction ignores Kind, so only the wall-clock difference remains. Example: a
            // UTC+9 machine yields 540, UTC-5 yields -300 and UTC+5:30 yields 330. The value is
            // taken at construction, so a daylight-saving zone gets whichever offset applies on
            // that date.
            DateTime n = DateTime.Now;
            TimeSpan s = n - n.ToUniversalTime();
            m_UTCDateTimeTimeZoneMinutes = (int)s.TotalMinutes;
            m_AcceptUnconfirmedRemoteCertificate = false;
            // Holds a single entry. doLoadINIFile replaces the whole array only when the INI key
            // carries at least one value.
            m_INIHttpFQDNs = new string[] { "127.0.0.1" };  //重大な診断が得られるまでlocalhostをIPアドレスに変更する
            // HTTP defaults are port 80, ping timeout 5000 ms, HTTP timeout 30000 ms, and 3
            // retries 500 ms apart. doLoadINIFile uses each of these as the fallback for its key.
            m_INIHttpPort = 80;
            m_INIHttpSiteName = "INIFile";
            m_INIHttpTimeoutMilliseconds_Ping = 5000;
            m_INIHttpTimeoutMilliseconds_Http = 30000;
            m_INIHttpRetryCount = 3;
            m_INIHttpRetryIntervalMilliseconds = 500;
            // Characters listed for e-mail address error checks: semicolon, space, double quote,
            // single quote, angle brackets, square brackets, slash and backslash (the \\ escape is
            // one backslash). The same literal is the fallback in doLoadINIFile.
            m_EMailAddrErrorChars = "; \"'<>[]/\\";
            m_EMailAddrMaxLength = 256;
            // DefaultSystemOwnerCDs builds a new array on each read, so this field does not share
            // its instance with other readers of that property.
            m_SystemOwnerCDs = DefaultSystemOwnerCDs;
            m_ExceptIPAddrs = new string[3];
            m_ExceptIPAddrs[0] = "0.0.0.0,8";
            m_ExceptIPAddrs[1] = "127.0.0.0,8";
            m_ExceptIPAddrs[2] = "169.254.0.0,16";
            m_ExceptIPClassD = true;
            m_ExceptIPClassE = true;
        }

        //インファイルを読み込む
        private void doLoadINIFile()
        {
            //設定ファイルパス-ログ
            m_LogFolderPath = m_INIFile[c_LogFolderPath].GetStringSingleValue(m_LogFolderPath);
            // Each read passes the current field, which still holds its default, as the fallback,
            // so a key missing from the file leaves the default in place.
            m_AccessLogFolderPath = m_INIFile[c_AccessLogFolderPath].GetStringSingleValue(m_AccessLogFolderPath);
            m_TempFolderPath = m_INIFile[c_TempFolderPath].GetStringSingleValue(m_TempFolderPath);
            // The stored integer is cast straight to the enum with no range check here, so a
            // number outside the defined codes becomes an undefined enum value.
            m_LogWriteLevel = (BRGEnvironments.LogWriteLevelCode)m_INIFile[c_LogWriteLevel].GetIntSingleValue((int)m_LogWriteLevel);

            //設定ファイルパス-共通
            m_ComputerNameType = (BRGEnvironments.ComputerNameTypeCode)m_INIFile[c_ComputerNameType].GetIntSingleValue((int)m_ComputerNameType);
            // Read as raw text. An empty value keeps the ComputerName getter deriving the name
            // from ComputerNameType.
            m_ComputerName = m_INIFile[c_ComputerName].GetStringSingleValue(m_ComputerName);
            m_DefaultServiceSleepIntervalMilliSeconds = m_INIFile[c_DefaultServiceSleepIntervalMilliSeconds].GetIntSingleValue(m_DefaultServiceSleepIntervalMilliSeconds);
            m_DefaultServiceStartWaitSeconds = m_INIFile[c_DefaultServiceStartWaitSeconds].GetIntSingleValue(m_DefaultServiceStartWaitSeconds);
            m_DefaultServiceAliveIntervalMinutes = m_INIFile[c_DefaultServiceAliveIntervalMinutes].GetIntSingleValue(m_DefaultServiceAliveIntervalMinutes);
            // The fallbacks on these two lines are literals rather than the fields; they match the
            // doLoadDefault values of 3 and 500.
            m_GetNTServiceMaximumRetryCount = m_INIFile[c_GetNTServiceMaximumRetryCount].GetIntSingleValue(3);
            m_GetNTServiceRetryIntervalMilliseconds = m_INIFile[c_GetNTServiceRetryIntervalMilliseconds].GetIntSingleValue(500);
            m_SystemUpTimeErrorRetryNumber = m_INIFile[c_SystemUpTimeErrorRetryNumber].GetIntSingleValue(m_SystemUpTimeErrorRetryNumber);
            m_SystemUpTimeErrorIntervalMilliseconds = m_INIFile[c_SystemUpTimeErrorIntervalMilliseconds].GetIntSingleValue(m_SystemUpTimeErrorIntervalMilliseconds);
            m_DefaultMutexSleepIntervalMilliSeconds = m_INIFile[c_DefaultMutexSleepIntervalMilliSeconds].GetIntSingleValue(m_DefaultMutexSleepIntervalMilliSeconds);
            // Kept as a raw string; nothing in this class parses it.
            m_UTCDateTimeEffectTime = m_INIFile[c_UTCDateTimeEffectTime].GetStringSingleValue(m_UTCDateTimeEffectTime);
            // A value in the file overrides the offset computed from the local clock in
            // doLoadDefault, and stays fixed regardless of later daylight-saving changes.
            m_UTCDateTimeTimeZoneMinutes = m_INIFile[c_UTCDateTimeTimeZoneMinutes].GetIntSingleValue(m_UTCDateTimeTimeZoneMinutes);
            m_AcceptUnconfirmedRemoteCertificate = m_INIFile[c_AcceptUnconfirmedRemoteCertificate].GetBoolSingleValue(m_AcceptUnconfirmedRemoteCertificate);
            // A key with no values keeps the default array. Otherwise the array is sized to the
            // number of values, and each entry is passed through IPEnvironments.GetIPAddr4Access,
            // so the field holds what that method returns rather than the file text.
            if (m_INIFile[c_INIHttpFQDNs].Params.Length > 0)
            {
                m_INIHttpFQDNs = new string[m_INIFile[c_INIHttpFQDNs].Params.Length];
                for (int i = 0; i < m_INIFile[c_INIHttpFQDNs].Params.Length; i++)
                {    
                    // m_INIFile[c_INIHttpFQDNs] is looked up again on each pass; the loop bound
                    // and the indexed value both come from that same entry.
                    m_INIHttpFQDNs[i] = IPEnvironments.GetIPAddr4Access(m_INIFile[c_INIHttpFQDNs].Params[i]);
                }
            }
            m_INIHttpPort = m_INIFile[c_INIHttpPort].GetIntSingleValue(m_INIHttpPort);
            m_INIHttpSiteName = m_INIFile[c_INIHttpSiteName].GetStringSingleValue(m_INIHttpSiteName);
            m_INIHttpTimeoutMilliseconds_Ping = m_INIFile[c_INIHttpTimeoutMilliseconds_Ping].GetIntSingleValue(m_INIHttpTimeoutMilliseconds_Ping);
            m_INIHttpTimeoutMilliseconds_Http = m_INIFile[c_INIHttpTimeoutMilliseconds_Http].GetIntSingleValue(m_INIHttpTimeoutMilliseconds_Http);
            m_INIHttpRetryCount = m_INIFile[c_INIHttpRetryCount].GetIntSingleValue(m_INIHttpRetryCount);
            m_INIHttpRetryIntervalMilliseconds = m_INIFile[c_INIHttpRetryIntervalMilliseconds].GetIntSingleValue(m_INIHttpRetryIntervalMilliseconds);
            // The fallback is a literal identical to the doLoadDefault value rather than the
            // field.
            m_EMailAddrErrorChars = m_INIFile[c_EMailAddrErrorChars].GetStringSingleValue("; \"'<>[]/\\");
            m_EMailAddrMaxLength = m_INIFile[c_EMailAddrMaxLength].GetIntSingleValue(m_EMailAddrMaxLength);
            // The Params array itself is assigned, with no per-entry conversion, unlike the FQDN
            // list above; an empty key keeps the default array.
            if (m_INIFile[c_SystemOwnerCDs].Params.Length > 0) m_SystemOwnerCDs = m_INIFile[c_SystemOwnerCDs].Params;
            if (m_INIFile[c_ExceptIPAddrs].Params.Length > 0) m_ExceptIPAddrs = m_INIFile[c_ExceptIPAddrs].Params;
            m_ExceptIPClassD = m_INIFile[c_ExceptIPClassD].GetBoolSingleValue(m_ExceptIPClassD);
            m_ExceptIPClassE = m_INIFile[c_ExceptIPClassE].GetBoolSingleValue(m_ExceptIPClassE);

            //対象データを全てロードした段階で未変更に設定
            ClearUpdate();
        }
        //レジストリを読み込む
        private void doLoadRegistry()
        {
            // The RegReader is opened with RegTypeCode.Machine and BRGEnvironments.BridgeSystemCD,
            // and is disposed by the using block after the reads.
            using (RegReader r = new RegReader(RegBase.RegTypeCode.Machine, BRGEnvironments.BridgeSystemCD))
            {
                // Values are assigned through the properties, not the fields, so each value that
                // differs from its default sets its updated flag and reaches the file in the
                // following Save. Only these nine settings are seeded from the registry; the rest
                // keep their doLoadDefault values.
                LogWriteLevel = (BRGEnvironments.LogWriteLevelCode)r.GetInt(c_LogWriteLevel, (int)m_LogWriteLevel);
                ComputerNameType = (BRGEnvironments.ComputerNameTypeCode)r.GetInt(c_ComputerNameType, (int)m_ComputerNameType);
                // The fallback is the raw field, which is empty by default, not the ComputerName
                // getter. An absent registry value therefore leaves the name unfixed instead of
                // storing a derived name.
                ComputerName = r.GetString(c_ComputerName, m_ComputerName);
                DefaultServiceSleepIntervalMilliSeconds = r.GetInt(c_DefaultServiceSleepIntervalMilliSeconds, m_DefaultServiceSleepIntervalMilliSeconds);
                DefaultServiceStartWaitSeconds = r.GetInt(c_DefaultServiceStartWaitSeconds, m_DefaultServiceStartWaitSeconds);
                DefaultServiceAliveIntervalMinutes = r.GetInt(c_DefaultServiceAliveIntervalMinutes, m_DefaultServiceAliveIntervalMinutes);
                // The registry can override the 100 ms default for this property, but not the
                // constant the constructor passes to WaitMutex.
                DefaultMutexSleepIntervalMilliSeconds = r.GetInt(c_DefaultMutexSleepIntervalMilliSeconds, m_DefaultMutexSleepIntervalMilliSeconds);
                UTCDateTimeEffectTime = r.GetString(c_UTCDateTimeEffectTime, m_UTCDateTimeEffectTime);
                AcceptUnconfirmedRemoteCertificate = r.GetBool(c_AcceptUnconfirmedRemoteCertificate, m_AcceptUnconfirmedRemoteCertificate);
            }
        }
		#endregion

		#region Define Public property
        /// <summary>
        /// ログフォルダのPath。
        /// </summary>
        public string LogFolderPath
        {
            get
            {
                return m_LogFolderPath;
            }
            set
            {
                // Strings compare by value, so assigning an equal path leaves the flag untouched
                // and Save skips the key.
                if (m_LogFolderPath != value)
                {
                    m_LogFolderPath = value;
                    m_UpdatedLogFolderPath = true;
                }
            }
        }

        /// <summary>
        /// アクセスログフォルダのPath。
        /// </summary>
        public string AccessLogFolderPath
        {
            get
            {
                return m_AccessLogFolderPath;
            }
            set
            {
                if (m_AccessLogFolderPath != value)
                {
                    m_AccessLogFolderPath = value;
                    m_UpdatedAccessLogFolderPath = true;
                }
            }
        }

        /// <summary>
        /// 一時ファイルフォルダのPath。
        /// </summary>
        public string TempFolderPath
        {
            get
            {
                return m_TempFolderPath;
            }
            set
            {
                // Default is the Temp subfolder of the root. Setting the path does not create that
                // folder; Save only creates m_FolderPath.
                if (m_TempFolderPath != value)
                {
                    m_TempFolderPath = value;
                    m_UpdatedTempFolderPath = true;
                }
            }
        }

        /// <summary>
        /// 取得ログレベル
        /// </summary>
        public BRGEnvironments.LogWriteLevelCode LogWriteLevel
        {
            get
            {
                return m_LogWriteLevel;
            }
            set
            {
                // The setter stores the enum, and Save writes its integer code with
                // SetIntSingleValue.
                if (m_LogWriteLevel != value)
                {
                    m_LogWriteLevel = value;
                    m_UpdatedLogWriteLevel = true;
                }
            }
        }

        /// <summary>
        /// コンピュータ名の取得方法
        /// </summary>
        public BRGEnvironments.ComputerNameTypeCode ComputerNameType
        {
            get
            {
                return m_ComputerNameType;
            }
            set
            {
                // Changing the type only affects ComputerName reads while the stored name is
                // empty.
                if (m_ComputerNameType != value)
                {
                    m_ComputerNameType = value;
                    m_UpdatedComputerNameType = true;
                }
            }
        }

        /// <summary>
        /// コンピュータ名
        /// </summary>
        public string ComputerName
        {
            get
            {
                // An empty stored name means the name is derived on each read from
                // BRGEnvironments.GetComputerName with the current ComputerNameType; a non-empty
                // stored name wins. Reading the derived name and assigning it back stores it, so
                // it becomes fixed in the file at the next Save.
                if (m_ComputerName.Length == 0)
                {
                    return BRGEnvironments.GetComputerName(m_ComputerNameType);
                }
                else
                {
                    return m_ComputerName;
                }
            }
            set
            {
                // The comparison is against the stored field, not the getter, so assigning an
                // empty string clears a fixed name and restores derivation.
                if (m_ComputerName != value)
                {
                    m_ComputerName = value;
                    m_UpdatedComputerName = true;
                }
            }
        }

        /// <summary>
        /// 標準サービススリープ時間 ミリ秒
        /// </summary>
        public int DefaultServiceSleepIntervalMilliSeconds
        {
            get
            {
                return m_DefaultServiceSleepIntervalMilliSeconds;
            }
            set
            {
                // Default 500 ms. It is read from the INI key of the same name, or from the
                // registry on first run.
                if (m_DefaultServiceSleepIntervalMilliSeconds != value)
                {
                    m_DefaultServiceSleepIntervalMilliSeconds = value;
                    m_UpdatedDefaultServiceSleepIntervalMilliSeconds = true;
                }
            }
        }
        /// <summary>
        /// 標準サービススタートウェイト 単位：秒
        /// </summary>
        public int DefaultServiceStartWaitSeconds
        {
            get
            {
                return m_DefaultServiceStartWaitSeconds;
            }
            set
            {
                // Default 30 seconds; also seeded from the registry on first run.
                if (m_DefaultServiceStartWaitSeconds != value)
                {
                    m_DefaultServiceStartWaitSeconds = value;
                    m_UpdatedDefaultServiceStartWaitSeconds = true;
                }
            }
        }

        /// <summary>
        /// 標準サービスのALIVE送信 単位：分
        /// </summary>
        public int DefaultServiceAliveIntervalMinutes
        {
            get
            {
                return m_DefaultServiceAliveIntervalMinutes;
            }
            set
            {
                // Default 15 minutes; also seeded from the registry on first run.
                if (m_DefaultServiceAliveIntervalMinutes != value)
                {
                    m_DefaultServiceAliveIntervalMinutes = value;
                    m_UpdatedDefaultServiceAliveIntervalMinutes = true;
                }
            }
        }

        /// <summary>
        /// Default 3 from doLoadDefault, with a literal fallback of 3 in doLoadINIFile; not seeded
        /// from the registry.
        /// </summary>
        public int GetNTServiceMaximumRetryCount
        {
            get
            {
                return m_GetNTServiceMaximumRetryCount;
            }
            set
            {
                if (m_GetNTServiceMaximumRetryCount != value)
                {
                    m_GetNTServiceMaximumRetryCount = value;
                    m_UpdatedGetNTServiceMaximumRetryCount = true;
                }
            }
        }

        /// <summary>
        /// Default 500 ms, also backed by a literal fallback in doLoadINIFile; not seeded from the
        /// registry.
        /// </summary>
        public int GetNTServiceRetryIntervalMilliseconds
        {
            get
            {
                return m_GetNTServiceRetryIntervalMilliseconds;
            }
            set
            {
                if (m_GetNTServiceRetryIntervalMilliseconds != value)
                {
                    m_GetNTServiceRetryIntervalMilliseconds = value;
                    m_UpdatedGetNTServiceRetryIntervalMilliseconds = true;
                }
            }
        }

        /// <summary>
        /// 標準Mutexスリープタイムアウトタイム ミリ秒
        /// </summary>
        public int DefaultMutexSleepIntervalMilliSeconds
        {
            get
            {
                return m_DefaultMutexSleepIntervalMilliSeconds;
            }
            set
            {
                // Default comes from c_MutexSleepIntervalMilliSeconds (100). Changing it here does
                // not alter the interval the constructor passes to WaitMutex, which always uses
                // the constant.
                if (m_DefaultMutexSleepIntervalMilliSeconds != value)
                {
                    m_DefaultMutexSleepIntervalMilliSeconds = value;
                    m_UpdatedDefaultMutexSleepIntervalMilliSeconds = true;
                }
            }
        }

        /// <summary>
        /// UTC日時とローカル日時が切り替わるタイミング
        /// </summary>
        public string UTCDateTimeEffectTime
        {
            get
            {
                return m_UTCDateTimeEffectTime;
            }
            set
            {
                // Stored as given; the default is an empty string, and it is seeded from the
                // registry on first run.
                if (m_UTCDateTimeEffectTime != value)
                {
                    m_UTCDateTimeEffectTime = value;
                    m_UpdatedUTCDateTimeEffectTime = true;
                }
            }
        }

        /// <summary>
        /// UTC日時のタイムゾーン 単位：分
        /// </summary>
        public int UTCDateTimeTimeZoneMinutes
        {
            get
            {
                return m_UTCDateTimeTimeZoneMinutes;
            }
            set
            {
                // A value set here replaces the clock-derived offset. Once Save writes it, later
                // constructions read it back instead of using the newly computed offset.
                if (m_UTCDateTimeTimeZoneMinutes != value)
                {
                    m_UTCDateTimeTimeZoneMinutes = value;
                    m_UpdatedUTCDateTimeTimeZoneMinutes = true;
                }
            }
        }

        /// <summary>
        /// 信頼されていないルート証明書を許可する
        /// </summary>
        public bool AcceptUnconfirmedRemoteCertificate
        {
            get
            {
                return m_AcceptUnconfirmedRemoteCertificate;
            }
            set
            {
                // Default false; seeded from the registry on first run and written with
                // SetBoolSingleValue.
                if (m_AcceptUnconfirmedRemoteCertificate != value)
                {
                    m_AcceptUnconfirmedRemoteCertificate = value;
                    m_UpdatedAcceptUnconfirmedRemoteCertificate = true;
                }
            }
        }

        /// <summary>
        /// SystemUpTimeでエラーが発生した場合のリトライ回数
        /// </summary>
        public int SystemUpTimeErrorRetryNumber
        {
            get
            {
                return m_SystemUpTimeErrorRetryNumber;
            }
            set
            {
                // Default 5; not seeded from the registry.
                if (m_SystemUpTimeErrorRetryNumber != value)
                {
                    m_SystemUpTimeErrorRetryNumber = value;
                    m_UpdatedSystemUpTimeErrorRetryNumber = true;
                }
            }
        }

        /// <summary>
        /// SystemUpTimeでエラーが発生した場合のインターバルミリ秒
        /// </summary>
        public int SystemUpTimeErrorIntervalMilliseconds
        {
            get
            {
                return m_SystemUpTimeErrorIntervalMilliseconds;
            }
            set
            {
                // Default 500 ms; not seeded from the registry.
                if (m_SystemUpTimeErrorIntervalMilliseconds != value)
                {
                    m_SystemUpTimeErrorIntervalMilliseconds = value;
                    m_UpdatedSystemUpTimeErrorIntervalMilliseconds = true;
                }
            }
        }

        /// <summary>
        /// iNIファイルサービスのアクセスFQDN（可変長）
        /// </summary>
        public string[] INIHttpFQDNs
        {
            get
            {
                // Returns the stored array itself, so a caller that edits its elements changes the
                // setting without raising the updated flag, and Save will not write that change.
                return m_INIHttpFQDNs;
            }
            set
            {
                // Arrays are compared with CheckMethod.CompareStrings rather than by reference, so
                // an equal list in a new array leaves the flag unset. This call passes an extra
                // true argument that the other two array setters do not. The value is stored as
                // given, without the GetIPAddr4Access step applied on load.
                if (CheckMethod.CompareStrings(m_INIHttpFQDNs, value, true) == false)
                {
                    m_INIHttpFQDNs = value;
                    m_UpdatedINIHttpFQDNs = true;
                }
            }
        }

        /// <summary>
        /// iNIファイルサービスのアクセスポート
        /// </summary>
        public int INIHttpPort
        {
            get
            {
                return m_INIHttpPort;
            }
            set
            {
                // Default 80; not seeded from the registry.
                if (m_INIHttpPort != value)
                {
                    m_INIHttpPort = value;
                    m_UpdatedINIHttpPort = true;
                }
            }
        }

        /// <summary>
        /// iNIファイルサービスの仮想ディレクトリ名
        /// </summary>
        public string INIHttpSiteName
        {
            get
            {
                return m_INIHttpSiteName;
            }
            set
            {
                // Default "INIFile"; not seeded from the registry.
                if (m_INIHttpSiteName != value)
                {
                    m_INIHttpSiteName = value;
                    m_UpdatedINIHttpSiteName = true;
                }
            }
        }

        /// <summary>
        /// INIの生死確認用HTTPタイムアウトタイム ミリ秒
        /// </summary>
        public int INIHttpTimeoutMilliseconds_Ping
        {
            get
            {
                return m_INIHttpTimeoutMilliseconds_Ping;
            }
            set
            {
                // Default 5000 ms.
                if (m_INIHttpTimeoutMilliseconds_Ping != value)
                {
                    m_INIHttpTimeoutMilliseconds_Ping = value;
                    m_UpdatedINIHttpTimeoutMilliseconds_Ping = true;
                }
            }
        }

        /// <summary>
        /// iNIのHTTP受信用タイムアウトタイム ミリ秒
        /// </summary>
        public int INIHttpTimeoutMilliseconds_Http
        {
            get
            {
                return m_INIHttpTimeoutMilliseconds_Http;
            }
            set
            {
                // Default 30000 ms.
                if (m_INIHttpTimeoutMilliseconds_Http != value)
                {
                    m_INIHttpTimeoutMilliseconds_Http = value;
                    m_UpdatedINIHttpTimeoutMilliseconds_Http = true;
                }
            }
        }

        /// <summary>
        /// iNIファイルサービスへの最大試行回数 単位：回
        /// </summary>
        public int INIHttpRetryCount
        {
            get
            {
                return m_INIHttpRetryCount;
            }
            set
            {
                // Default 3.
                if (m_INIHttpRetryCount != value)
                {
                    m_INIHttpRetryCount = value;
                    m_UpdatedINIHttpRetryCount = true;
                }
            }
        }

        /// <summary>
        /// iNIファイルサービスへの試行間隔 ミリ秒
        /// </summary>
        public int INIHttpRetryIntervalMilliseconds
        {
            get
            {
                return m_INIHttpRetryIntervalMilliseconds;
            }
            set
            {
                // Default 500 ms.
                if (m_INIHttpRetryIntervalMilliseconds != value)
                {
                    m_INIHttpRetryIntervalMilliseconds = value;
                    m_UpdatedINIHttpRetryIntervalMilliseconds = true;
                }
            }
        }

        /// <summary>
        /// Eメールアドレスの入力エラーチェック文字列
        /// </summary>
        public string EMailAddrErrorChars
        {
            get
            {
                return m_EMailAddrErrorChars;
            }
            set
            {
                // Default is the same character list that doLoadINIFile uses as its fallback.
                if (m_EMailAddrErrorChars != value)
                {
                    m_EMailAddrErrorChars = value;
                    m_UpdatedEMailAddrErrorChars = true;
                }
            }
        }

        /// <summary>
        /// メールアドレスの最大文字数 単位：文字
        /// </summary>
        public int EMailAddrMaxLength
        {
            get
            {
                return m_EMailAddrMaxLength;
            }
            set
            {
                // Default 256.
                if (m_EMailAddrMaxLength != value)
                {
                    m_EMailAddrMaxLength = value;
                    m_UpdatedEMailAddrMaxLength = true;
                }
            }
        }

        /// <summary>
        /// システムオーナーコード（可変長）。初期値はDefaultSystemOwnerCDs。
        /// </summary>
        public string[] SystemOwnerCDs
        {
            get
            {
                // Returns the stored array itself, as INIHttpFQDNs does.
                return m_SystemOwnerCDs;
            }
            set
            {
                // Compared with CheckMethod.CompareStrings without the extra argument used for
                // INIHttpFQDNs; the array passed in is stored as is.
                if (CheckMethod.CompareStrings(m_SystemOwnerCDs, value) == false)
                {
                    m_SystemOwnerCDs = value;
                    m_UpdatedSystemOwnerCDs = true;
                }
            }
        }
        /// <summary>
        /// 初期値のシステムオーナーコード
        /// </summary>
        public static string[] DefaultSystemOwnerCDs
        {
            get
            {
                // A new array is built on every read, so editing the returned array does not
                // change what later reads return.
                return new string[] { "BRIDGECOMMON", "UCS" };
            }
        }

        /// <summary>
        /// 除外アドレス（可変長）。
        /// </summary>
        public string[] ExceptIPAddrs
        {
            get
            {
                return m_ExceptIPAddrs;
            }
            set
            {
                // Same array comparison as SystemOwnerCDs; entries are not checked here for the
                // address,prefix format.
                if (CheckMethod.CompareStrings(m_ExceptIPAddrs, value) == false)
                {
                    m_ExceptIPAddrs = value;
                    m_UpdatedExceptIPAddrs = true;
                }
            }
        }

        /// <summary>
        /// クラスDのアドレスを除外する。初期値はtrue
        /// </summary>
        public bool ExceptIPClassD
        {
            get
            {
                return m_ExceptIPClassD;
            }
            set
            {
                // Default true.
                if (m_ExceptIPClassD != value)
                {
                    m_ExceptIPClassD = value;
                    m_UpdatedExceptIPClassD = true;
                }
            }
        }

        /// <summary>
        /// クラスEのアドレスを除外する。初期値はtrue
        /// </summary>
        public bool ExceptIPClassE
        {
            get
            {
                return m_ExceptIPClassE;
            }
            set
            {
                // Default true.
                if (m_ExceptIPClassE != value)
                {
                    m_ExceptIPClassE = value;
                    m_UpdatedExceptIPClassE = true;
                }
            }
        }

		#endregion

		#region Method
        /// <summary>
        /// すべてのプロパティを変更していない状態に戻す
        /// </summary>
        private void ClearUpdate()
        {
            // Called after loading the file and after Save, so that the flags describe only
            // changes made since the last sync with the file. The flags are not touched by
            // doLoadDefault and start false as field defaults; doLoadRegistry depends on them not
            // being reset before its Save.
            m_UpdatedLogFolderPath = false;
            m_UpdatedAccessLogFolderPath = false;
            m_UpdatedTempFolderPath = false;
            m_UpdatedLogWriteLevel = false;
            m_UpdatedComputerNameType = false;
            m_UpdatedComputerName = false;
            m_UpdatedDefaultServiceSleepIntervalMilliSeconds = false;
            m_UpdatedDefaultServiceStartWaitSeconds = false;
            m_UpdatedDefaultServiceAliveIntervalMinutes = false;
            m_UpdatedGetNTServiceMaximumRetryCount = false;
            m_UpdatedGetNTServiceRetryIntervalMilliseconds = false;
            m_UpdatedSystemUpTimeErrorRetryNumber = false;
            m_UpdatedDefaultMutexSleepIntervalMilliSeconds = false;
            m_UpdatedUTCDateTimeEffectTime = false;
            m_UpdatedUTCDateTimeTimeZoneMinutes = false;
            m_UpdatedAcceptUnconfirmedRemoteCertificate = false;
            m_UpdatedINIHttpFQDNs = false;
            m_UpdatedINIHttpPort = false;
            m_UpdatedINIHttpSiteName = false;
            m_UpdatedINIHttpTimeoutMilliseconds_Ping = false;
            m_UpdatedINIHttpTimeoutMilliseconds_Http = false;
            m_UpdatedINIHttpRetryCount = false;
            m_UpdatedINIHttpRetryIntervalMilliseconds = false;
            m_UpdatedEMailAddrErrorChars = false;
            m_UpdatedEMailAddrMaxLength = false;
            m_UpdatedSystemOwnerCDs = false;
            m_UpdatedExceptIPAddrs = false;
            m_UpdatedExceptIPClassD = false;
            m_UpdatedExceptIPClassE = false;
        }

		/// <summary>
		/// Save application properties into INI file
		/// </summary>
		public void Save()
		{
			// Each setting is written only if its flag is set, so keys that were not changed keep
			// whatever the in-memory INIFile already holds.
			if(m_UpdatedLogFolderPath == true)
			{
				m_INIFile[c_LogFolderPath].SetStringSingleValue(m_LogFolderPath);
			}
			if(m_UpdatedAccessLogFolderPath == true)
			{
				m_INIFile[c_AccessLogFolderPath].SetStringSingleValue(m_AccessLogFolderPath);
			}
			if(m_UpdatedTempFolderPath == true)
			{
				m_INIFile[c_TempFolderPath].SetStringSingleValue(m_TempFolderPath);
			}
			if(m_UpdatedLogWriteLevel == true)
			{
				// Enums are written as their integer codes, matching the int reads in
				// doLoadINIFile.
				m_INIFile[c_LogWriteLevel].SetIntSingleValue((int)m_LogWriteLevel);
			}
			if(m_UpdatedComputerNameType == true)
			{
				m_INIFile[c_ComputerNameType].SetIntSingleValue((int)m_ComputerNameType);
			}
			if(m_UpdatedComputerName == true)
			{
				m_INIFile[c_ComputerName].SetStringSingleValue(m_ComputerName);
			}
			if(m_UpdatedDefaultServiceSleepIntervalMilliSeconds == true)
			{
				m_INIFile[c_DefaultServiceSleepIntervalMilliSeconds].SetIntSingleValue(m_DefaultServiceSleepIntervalMilliSeconds);
			}
			if(m_UpdatedDefaultServiceStartWaitSeconds == true)
			{
				m_INIFile[c_DefaultServiceStartWaitSeconds].SetIntSingleValue(m_DefaultServiceStartWaitSeconds);
			}
			if(m_UpdatedDefaultServiceAliveIntervalMinutes == true)
			{
				m_INIFile[c_DefaultServiceAliveIntervalMinutes].SetIntSingleValue(m_DefaultServiceAliveIntervalMinutes);
			}
            if (m_UpdatedGetNTServiceMaximumRetryCount == true)
            {
                m_INIFile[c_GetNTServiceMaximumRetryCount].SetIntSingleValue(m_GetNTServiceMaximumRetryCount);
            }
            if (m_UpdatedGetNTServiceRetryIntervalMilliseconds == true)
            {
                m_INIFile[c_GetNTServiceRetryIntervalMilliseconds].SetIntSingleValue(m_GetNTServiceRetryIntervalMilliseconds);
            }
            if (m_UpdatedSystemUpTimeErrorRetryNumber == true)
            {
                m_INIFile[c_SystemUpTimeErrorRetryNumber].SetIntSingleValue(m_SystemUpTimeErrorRetryNumber);
            }
            if (m_UpdatedSystemUpTimeErrorIntervalMilliseconds == true)
            {
                m_INIFile[c_SystemUpTimeErrorIntervalMilliseconds].SetIntSingleValue(m_SystemUpTimeErrorIntervalMilliseconds);
            }
            if (m_UpdatedDefaultMutexSleepIntervalMilliSeconds == true)
			{
				m_INIFile[c_DefaultMutexSleepIntervalMilliSeconds].SetIntSingleValue(m_DefaultMutexSleepIntervalMilliSeconds);
			}
            if (m_UpdatedUTCDateTimeEffectTime == true)
            {
                m_INIFile[c_UTCDateTimeEffectTime].SetStringSingleValue(m_UTCDateTimeEffectTime);
            }
            if (m_UpdatedUTCDateTimeTimeZoneMinutes == true)
            {
                m_INIFile[c_UTCDateTimeTimeZoneMinutes].SetIntSingleValue(m_UTCDateTimeTimeZoneMinutes);
            }
            if (m_UpdatedAcceptUnconfirmedRemoteCertificate == true)
			{
				m_INIFile[c_AcceptUnconfirmedRemoteCertificate].SetBoolSingleValue(m_AcceptUnconfirmedRemoteCertificate);
			}
            if (m_UpdatedINIHttpFQDNs == true)
            {
                // For array settings the key's whole Params list is replaced, rather than a single
                // value being set.
                m_INIFile[c_INIHttpFQDNs].Params = m_INIHttpFQDNs;
            }
            if (m_UpdatedINIHttpPort == true)
            {
                m_INIFile[c_INIHttpPort].SetIntSingleValue(m_INIHttpPort);
            }
            if (m_UpdatedINIHttpSiteName == true)
            {
                m_INIFile[c_INIHttpSiteName].SetStringSingleValue(m_INIHttpSiteName);
            }
            if (m_UpdatedINIHttpTimeoutMilliseconds_Ping == true)
            {
                m_INIFile[c_INIHttpTimeoutMilliseconds_Ping].SetIntSingleValue(m_INIHttpTimeoutMilliseconds_Ping);
            }
            if (m_UpdatedINIHttpTimeoutMilliseconds_Http == true)
            {
                m_INIFile[c_INIHttpTimeoutMilliseconds_Http].SetIntSingleValue(m_INIHttpTimeoutMilliseconds_Http);
            }
            if (m_UpdatedINIHttpRetryCount == true)
			{
				m_INIFile[c_INIHttpRetryCount].SetIntSingleValue(m_INIHttpRetryCount);
			}
            if (m_UpdatedINIHttpRetryIntervalMilliseconds == true)
            {
                m_INIFile[c_INIHttpRetryIntervalMilliseconds].SetIntSingleValue(m_INIHttpRetryIntervalMilliseconds);
            }
            if (m_UpdatedEMailAddrErrorChars == true)
            {
                m_INIFile[c_EMailAddrErrorChars].SetStringSingleValue(m_EMailAddrErrorChars);
            }
            if (m_UpdatedEMailAddrMaxLength == true)
            {
                m_INIFile[c_EMailAddrMaxLength].SetIntSingleValue(m_EMailAddrMaxLength);
            }
            if (m_UpdatedSystemOwnerCDs == true)
            {
                m_INIFile[c_SystemOwnerCDs].Params = m_SystemOwnerCDs;
            }
            if (m_UpdatedExceptIPAddrs == true)
            {
                // Reads through the property getter, which returns the same field.
                m_INIFile[c_ExceptIPAddrs].Params = ExceptIPAddrs;
            }
            if (m_UpdatedExceptIPClassD == true)
            {
                m_INIFile[c_ExceptIPClassD].SetBoolSingleValue(ExceptIPClassD);
            }
            if (m_UpdatedExceptIPClassE == true)
            {
                m_INIFile[c_ExceptIPClassE].SetBoolSingleValue(ExceptIPClassE);
            }
			// FileControl.CreateFolder is called on the target folder before writing, which
			// matters on a first run where the folder may not exist yet.
			FileControl.CreateFolder(m_FolderPath);
			// INIFile.Save receives BRGEnvironments.BridgeSystemCD, the same value doLoadRegistry
			// uses to open the registry key.
			m_INIFile.Save(BRGEnvironments.BridgeSystemCD);
            // The flags are reset only after the write call returns. If that call throws, the
            // flags stay set, and a later Save writes those keys again.
            ClearUpdate();
        }
		#endregion

	}
}
