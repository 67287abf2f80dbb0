/*
 * Reports which .NET Framework versions are installed by reading keys under
 * HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP. The 1.1 to 3.5 properties share
 * doFramework, which turns a key's Install and SP values into an InstallStatus. The 4.0 Client
 * Profile properties repeat the Install test inline and add a Version prefix check. The 4.x Full
 * properties go through doFramework4x, which maps the Release value onto Framework4xVersionType,
 * and cache the result in static fields; every other property reads the registry on each access.
 * GetFramework4xVersionString turns the cached Full result into display text.
 */
using System;
using Microsoft.Win32;

namespace lorrevia.com.Bridge.Common
{
    public class FrameworkVersion
    {
        /// <summary>
        /// The numeric values follow the SP registry value, and NotInstall sits apart at 999 so it
        /// cannot be read as a service pack level.
        /// </summary>
        public enum InstallStatus
        {
            SP0 = 0,
            SP1 = 1,
            SP2 = 2,
            NotInstall = 999
        }

        /// <summary>
        /// A missing key and an Install value other than "1" both give NotInstall. GetValue falls
        /// back to an empty string, and ToString turns a DWORD 1 into "1", so the test works
        /// whether the value is stored as a number or as a string. Any SP value other than "1" or
        /// "2" is reported as SP0, including a missing value or "3".
        /// </summary>
        private static InstallStatus doFramework(string inPath)
        {
            using (RegistryKey _HKLMkey = Registry.LocalMachine.OpenSubKey(inPath))
            {
                if (_HKLMkey == null)
                {
                    return InstallStatus.NotInstall;
                }

                if (_HKLMkey.GetValue("Install", string.Empty).ToString() != "1")
                {
                    return InstallStatus.NotInstall;
                }
                string sp = _HKLMkey.GetValue("SP", string.Empty).ToString();
                if (sp == "1")
                {
                    return InstallStatus.SP1;
                }
                else if (sp == "2")
                {
                    return InstallStatus.SP2;
                }
                return InstallStatus.SP0;
            }
        }

        /// <summary>
        /// .NetFramework 1.1 をインストールしているかチェックして返します。
        /// </summary>
        /// <remarks>
        /// ここのキーからチェックするにあたって、以下のサイトを参照させて頂きました。
        /// http://www.atmarkit.co.jp/fdotnet/dotnettips/455netcheckfx/netcheckfx.html
        /// </remarks>
        public static InstallStatus Framework11
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v1.1.4322");
            }
        }
        /// <summary>
        /// Reads the 1041 subkey under the v1.1 key with the same rules, so its result does not
        /// depend on whether the base version is reported as installed.
        /// </summary>
        public static InstallStatus Framework11_LanguagePack_Japanese
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v1.1.4322\1041");
            }
        }
        public static bool Framework11_Installed
        {
            get
            {
                // True for every service pack level; only NotInstall gives false.
                return (Framework11 != InstallStatus.NotInstall);
            }
        }
        /// <summary>
        /// .NetFramework 2.0 をインストールしているかチェックして返します。
        /// </summary>
        /// <remarks>
        /// ここのキーからチェックするにあたって、以下のサイトを参照させて頂きました。
        /// http://www.atmarkit.co.jp/fdotnet/dotnettips/455netcheckfx/netcheckfx.html
        /// </remarks>
        public static InstallStatus Framework20
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727");
            }
        }
        public static InstallStatus Framework20_LanguagePack_Japanese
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727\1041");
            }
        }
        public static bool Framework20_Installed
        {
            get
            {
                return (Framework20 != InstallStatus.NotInstall);
            }
        }
        /// <summary>
        /// .NetFramework 3.0 をインストールしているかチェックして返します。
        /// </summary>
        public static InstallStatus Framework30
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0");
            }
        }
        public static InstallStatus Framework30_LanguagePack_Japanese
        {
            get
            {
                InstallStatus result;
                // The 1041 subkey is tried first, and setup\1041 is tried only if that gives
                // NotInstall, so the first result that is not NotInstall wins.
                result = doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\1041");
                if (result == InstallStatus.NotInstall)
                {
                    result = doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\setup\1041");
                }
                return result;
            }
        }
        public static bool Framework30_Installed
        {
            get
            {
                return (Framework30 != InstallStatus.NotInstall);
            }
        }
        /// <summary>
        /// .NetFramework 3.5 をインストールしているかチェックして返します。
        /// </summary>
        public static InstallStatus Framework35
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5");
            }
        }
        public static InstallStatus Framework35_LanguagePack_Japanese
        {
            get
            {
                return doFramework(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.5\1041");
            }
        }
        public static bool Framework35_Installed
        {
            get
            {
                return (Framework35 != InstallStatus.NotInstall);
            }
        }
        /// <summary>
        /// .NetFramework 4.0(Client Profile) をインストールしているかチェックして返します。
        /// Client Prifileにはまだ1、2が無い。
        /// </summary>
        public static InstallStatus Framework40_ClientProfile
        {
            get
            {
                // Unlike doFramework, no SP value is read here. Once Install is "1", a Version
                // that does not start with "4.0." gives NotInstall, and every other case gives
                // SP0.
                using (RegistryKey _HKLMkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client"))
                {
                    if (_HKLMkey == null)
                    {
                        return InstallStatus.NotInstall;
                    }
                    if (_HKLMkey.GetValue("Install", string.Empty).ToString() != "1")
                    {
                        return InstallStatus.NotInstall;
                    }
                    // Client Prifileにはまだ1、2が無い。
                    if (_HKLMkey.GetValue("Version", string.Empty).ToString().StartsWith("4.0.") == false)
                    {
                        return InstallStatus.NotInstall;
                    }
                    return InstallStatus.SP0;
                }
            }
        }
        /// <summary>
        /// Same rules as Framework40_ClientProfile, applied to the 1041 subkey of the Client key.
        /// </summary>
        public static InstallStatus Framework40_ClientProfile_LanguagePack_Japanese
        {
            get
            {
                using (RegistryKey _HKLMkey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Client\1041"))
                {
                    if (_HKLMkey == null)
                    {
                        return InstallStatus.NotInstall;
                    }

                    if (_HKLMkey.GetValue("Install", string.Empty).ToString() != "1")
                    {
                        return InstallStatus.NotInstall;
                    }
                    // Client Prifileにはまだ1、2が無い。
                    if (_HKLMkey.GetValue("Version", string.Empty).ToString().StartsWith("4.0.") == false)
                    {
                        return InstallStatus.NotInstall;
                    }
                    return InstallStatus.SP0;
                }
            }
        }
        public static bool Framework40_ClientProfile_Installed
        {
            get
            {
                return (Framework40_ClientProfile != InstallStatus.NotInstall);
            }
        }
        /// <summary>
        /// NoInstall and Unknown are 0 and 1. Each F value is the version digits read as a number
        /// (F472 = 472), so numeric order follows version order, and F480Later is 9999.
        /// </summary>
        public enum Framework4xVersionType
        {
            NoInstall = 0,
            Unknown = 1,
            F400        = 400,
            F450        = 450,
            F451        = 451,
            F452        = 452,
            F460        = 460,
            F461        = 461,
            F462        = 462,
            F470        = 470,
            F471        = 471,
            F472        = 472,
            F480        = 480,
            F480Later   = 9999
        }
        /// <summary>
        /// Null means the registry has not been read yet. Once set, the value is kept for the life
        /// of the process, so an install made after the first read is not seen.
        /// </summary>
        private static Framework4xVersionType? s_Framework4xVersion = null;
        private static Framework4xVersionType? s_Framework4xVersion_LanguagePack_Japanese = null;

        /// <summary>
        /// .NetFramework 4.x のインストール状況をチェックして返します。
        /// </summary>
        public static Framework4xVersionType Framework4xVersion
        {
            get
            {
                if (s_Framework4xVersion.HasValue == false)
                {
                    // Only the first access reaches the registry; later accesses return the stored
                    // value.
                    s_Framework4xVersion = doFramework4x(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full");
                }
                return s_Framework4xVersion.Value;
            }
        }
        public static Framework4xVersionType Framework4xVersion_LanguagePack_Japanese
        {
            get
            {
                if (s_Framework4xVersion_LanguagePack_Japanese.HasValue == false)
                {
                    s_Framework4xVersion_LanguagePack_Japanese = doFramework4x(@"SOFTWARE\Microsoft\NET Framework Setup\NDP\v4\Full\1041");
                }
                return s_Framework4xVersion_LanguagePack_Japanese.Value;
            }
        }

        /// <summary>
        /// The Version check comes before Release, so a key whose Version starts with "4.0." is
        /// F400 whatever its Release is. A missing, empty or non-integer Release gives Unknown.
        /// </summary>
        private static Framework4xVersionType doFramework4x(string inPath)
        {
            using (RegistryKey _HKLMkey = Registry.LocalMachine.OpenSubKey(inPath))
            {
                // 対象のキーが無い
                if (_HKLMkey == null)
                {
                    return Framework4xVersionType.NoInstall;
                }
                // Installの値が1ではない
                if (_HKLMkey.GetValue("Install", string.Empty).ToString() != "1")
                {
                    return Framework4xVersionType.NoInstall;
                }
                // フルインストール形式にはまだ1、2が無い。
                if (_HKLMkey.GetValue("Version", string.Empty).ToString().StartsWith("4.0."))
                {
                    return Framework4xVersionType.F400;
                }
                string _releaseValue = _HKLMkey.GetValue("Release", string.Empty).ToString();
                if (string.IsNullOrEmpty(_releaseValue))
                {
                    return Framework4xVersionType.Unknown;
                }
                int _releaseValueInt;
                if (!int.TryParse(_releaseValue, out _releaseValueInt))
                {
                    return Framework4xVersionType.Unknown;
                }
                // Thresholds are tested from highest to lowest, so each branch covers the range up
                // to the threshold above it. Example: Release 461814 fails the first two tests,
                // meets 461808 <= x and returns F472, while 461807 falls through to F471. The
                // value 528049 itself is still F480; only larger values are F480Later.
                if (528049 < _releaseValueInt)
                {
                    return Framework4xVersionType.F480Later;
                }
                if (528040 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F480;
                }
                if (461808 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F472;
                }
                if (461308 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F471;
                }
                if (460798 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F470;
                }
                if (394802 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F462;
                }
                if (394254 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F461;
                }
                if (393295 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F460;
                }
                if (379893 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F452;
                }
                if (378675 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F451;
                }
                if (378389 <= _releaseValueInt)
                {
                    return Framework4xVersionType.F450;
                }
                // Reached by any Release below the lowest threshold.
                return Framework4xVersionType.Unknown;
            }
        }
        /// <summary>
        /// Reads only the Full result, not the language pack one, and so shares its cache. Each
        /// enum value gets its own text.
        /// </summary>
        public static string GetFramework4xVersionString()
        {
            Framework4xVersionType _fx4xVerType = FrameworkVersion.Framework4xVersion;
            if (_fx4xVerType == Framework4xVersionType.F480Later)
            {
                return "4.8 or later";
            }
            if (_fx4xVerType == Framework4xVersionType.F480)
            {
                return "4.8";
            }
            if (_fx4xVerType == Framework4xVersionType.F472)
            {
                return "4.7.2";
            }
            if (_fx4xVerType == Framework4xVersionType.F471)
            {
                return "4.7.1";
            }
            if (_fx4xVerType == Framework4xVersionType.F470)
            {
                return "4.7";
            }
            if (_fx4xVerType == Framework4xVersionType.F462)
            {
                return "4.6.2";
            }
            if (_fx4xVerType == Framework4xVersionType.F461)
            {
                return "4.6.1";
            }

            if (_fx4xVerType == Framework4xVersionType.F460)
            {
                return "4.6";
            }
            if (_fx4xVerType == Framework4xVersionType.F452)
            {
                return "4.5.2";
            }
            if (_fx4xVerType == Framework4xVersionType.F451)
            {
                return "4.5.1";
            }
            if (_fx4xVerType == Framework4xVersionType.F450)
            {
                return "4.5";
            }
            if (_fx4xVerType == Framework4xVersionType.F400)
            {
                return "4.0";
            }

            if (_fx4xVerType == Framework4xVersionType.NoInstall)
            {
                return "NoInstall";
            }
            // Covers Unknown and any value not tested above.
            return "Unknown";
        }
    }
}
